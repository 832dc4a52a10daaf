/*
 * Builds a report definition as an object graph from the Rdl types and serializes it as XML to a
 * stream. WriteXml calls CreateReport, which assembles the report's parts in a fixed order: an
 * embedded logo image, a data source, a body holding a table and header textboxes, a dataset, the
 * report width, and a page with a footer. Callers must set exportParameter to an ExportParameter,
 * and set AllFields and SelectedFields, before calling WriteXml. AllFields becomes the dataset
 * fields and SelectedFields the table columns. The helpers share state: ImageData sets
 * availableImage, which the logo and textbox layout read later, and tableGen is created while the
 * body is built and reused afterwards for the footer textboxes.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Rdl;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

namespace WelleTor
{
    class RdlGenerator
    {
        /// <summary>
        /// Every column name, in order; CreateFields turns each one into a dataset field.
        /// </summary>
        private List<string> m_allFields = null;
        /// <summary>
        /// Passed to the table generator as its columns; it is not checked against AllFields here.
        /// </summary>
        private List<string> m_selectedFields = null;
        /// <summary>
        /// Typed as object but cast to ExportParameter at every use, so any other value makes
        /// report building throw InvalidCastException.
        /// </summary>
        public object exportParameter;
        private string fontColor = null;
        /// <summary>
        /// Created fresh by CreateReportItems; the footer textboxes built after it also call its
        /// CreateTextParagraphs.
        /// </summary>
        private TableRdlGenerator tableGen = null;
        /// <summary>
        /// Starts true and is set to false only by ImageData when the logo cannot be loaded;
        /// nothing resets it, so an instance keeps the logo hidden after one failure.
        /// </summary>
        private bool availableImage = true;
        /// <summary>
        /// Recomputes and caches the colour on every read: "Blue", "Yellow" and "Silver" get their
        /// own colours, and any other theme, including "Gray" or null, gets the default colour.
        /// </summary>
        public string GetTextFontColor
        {
            get
            {
                string theme = ((ExportParameter)exportParameter).Theme;
                if(theme == "Blue")
                    fontColor = BELLARIASize.strThemeFontColor_Blue;
                else if(theme == "Yellow")
                    fontColor = BELLARIASize.strThemeFontColor_Yellow;
                else if(theme == "Silver")
                    fontColor = BELLARIASize.strThemeFontColor_Silver;
                else
                    fontColor = BELLARIASize.strThemeFontColor;
                return fontColor;
            }
        }
        public List<string> AllFields
        {
            get { return m_allFields; }
            set { m_allFields = value; }
        }

        public List<string> SelectedFields
        {
            get { return m_selectedFields; }
            set { m_selectedFields = value; }
        }
        /// <summary>
        /// ItemsElementName and Items are parallel arrays, so element i names item i and both must
        /// be reordered together. Array elements are evaluated left to right, which this method
        /// relies on. CreateImageSource runs first, so availableImage is settled before the body
        /// reads it. CreateBody creates tableGen before CreatePage's footer uses it; putting the
        /// page earlier would dereference a null tableGen.
        /// </summary>
        private Report CreateReport()
        {
            return new Report()
            {
                ItemsElementName = new ItemsChoiceType80[] { 
                                            ItemsChoiceType80.EmbeddedImages, 
                                            ItemsChoiceType80.DataSources, 
                                            ItemsChoiceType80.Body, 
                                            ItemsChoiceType80.DataSets, 
                                            ItemsChoiceType80.Width,
                                            ItemsChoiceType80.Page  },
                Items = new object[]{CreateImageSource(),           //0
                                            CreateDataSources(),    //1
                                            CreateBody(),           //2
                                            CreateDataSets(),       //3
                                            BELLARIASize.stdReportWidth, //4
                                            CreatePage()}           //5
            };
        }

        /// <summary>
        /// Always embeds exactly one image, even when loading failed; in that case its data is an
        /// empty string and the logo item is hidden instead.
        /// </summary>
        private EmbeddedImagesType CreateImageSource()
        {
            EmbeddedImagesType embeddedImagesType = new EmbeddedImagesType();
            embeddedImagesType.EmbeddedImage = new EmbeddedImageType[] { CreateImage() };
            return embeddedImagesType;
        }

        /// <summary>
        /// The MIME type can be fixed as PNG because ImageData re-encodes every source image to
        /// PNG, whatever its file format.
        /// </summary>
        private EmbeddedImageType CreateImage()
        {
            return new EmbeddedImageType()
            {
                Name = "logo_img",
                ItemsElementName = new ItemsChoiceType78[] { ItemsChoiceType78.ImageData, ItemsChoiceType78.MIMEType},
                Items = new object[] {ImageData(),"image/png"}
            };
        }

        /// <summary>
        /// Loads the file named by ImageName, re-saves it as PNG into memory and returns the bytes
        /// as Base64. Any exception, such as an empty or missing path or an unreadable image, turns
        /// into an empty string and clears availableImage.
        /// </summary>
        private string ImageData()
        {
            MemoryStream ms = null; 
            string img64 = null;
            try
            {
                Image img = Image.FromFile(((ExportParameter)exportParameter).ImageName);

                ms = new MemoryStream();
                img.Save(ms, ImageFormat.Png);
                img64 = Convert.ToBase64String(ms.ToArray());  
            }
            catch
            {
                availableImage = false;
                return String.Empty;
            }
            return img64;   
        }

        /// <summary>
        /// Declares a single data source; its name must match the DataSourceName used in
        /// CreateQuery.
        /// </summary>
        private DataSourcesType CreateDataSources()
        {
            DataSourcesType dataSourcesType = new DataSourcesType();
            dataSourcesType.DataSource = new DataSourceType[1] { CreateDataSource() };
            return dataSourcesType;
        }

        private DataSourceType CreateDataSource()
        {
            DataSourceType dataSourceType = new DataSourceType();
            dataSourceType.Name = "sourceDB";
            // The data source holds only connection properties: an empty connect string and the
            // "SQL" provider.
            dataSourceType.Items = new object[1] { CreateConnectionProperties() };

            return dataSourceType;
        }

        private ConnectionPropertiesType CreateConnectionProperties()
        {
            return new ConnectionPropertiesType()
            {
                ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.ConnectString, ItemsChoiceType.DataProvider },
                Items = new object[] { "", "SQL" }
            };
        }

        /// <summary>
        /// The body holds the report items, a height of "1in", and a style that sets the font
        /// family to Segoe UI.
        /// </summary>
        private BodyType CreateBody()
        {
            return new BodyType()
            {
                Items = new object[]{CreateReportItems(),"1in",new StyleType(){Items = new object[]{"Segoe UI"}, ItemsElementName = new ItemsChoiceType4[]{ItemsChoiceType4.FontFamily}}}
            };
        }

        private ReportItemsType CreateReportItems()
        {
            ReportItemsType reportItemsType = null;

            tableGen = new TableRdlGenerator();
            tableGen.Fields = m_selectedFields;
            // Makes the table one inch narrower than the page: a PageWidth of "8.5in" loses its
            // "in", parses as 8.5 with the invariant culture, and becomes 7.5, then "7.5in". A
            // width in any other unit, such as "21cm", fails to parse and throws FormatException.
            double number = (double.Parse(((ExportParameter)exportParameter).PageWidth.Replace("in",""), CultureInfo.InvariantCulture)-1);
            tableGen.PageWidth = number.ToString(CultureInfo.InvariantCulture)+ "in";                                       

            // Only the "Gray" theme maps to the grey table style; Blue, Yellow, Silver and any
            // other value get "Colour-Light".
            tableGen.Theme = ((ExportParameter)exportParameter).Theme == "Gray" ? "Grey-Light" : "Colour-Light";

            // A label is added only to non-empty optional texts; a null or empty value passes
            // through unchanged, and CreateTextbox then hides that box. The date uses DateTime.Now
            // formatted with the current culture.
            reportItemsType = new ReportItemsType()
            {
                Items = new object[]
                {
                    tableGen.CreateTable(),
                    SetImageToReport(),
                    CreateTextbox(((ExportParameter)exportParameter).ReportTitle,"ReportTitle",true,BELLARIASize.stdTitleMargin),
                    CreateTextbox("Date:  " + DateTime.Now,"ExportDate",false,BELLARIASize.stdSmallLayerMargin),
                    CreateTextbox((!String.IsNullOrEmpty(((ExportParameter)exportParameter).ReportScope)? ("Report Scope: "+ ((ExportParameter)exportParameter).ReportScope) : ((ExportParameter)exportParameter).ReportScope),"ReportScopeText",false,BELLARIASize.stdBigLayerMargin),
                    CreateTextbox((!String.IsNullOrEmpty(((ExportParameter)exportParameter).RecordCount)? ("Record Count: "+ ((ExportParameter)exportParameter).RecordCount) : ((ExportParameter)exportParameter).RecordCount),"RecordCount",false,BELLARIASize.stdBigLayerMargin),
                    CreateTextbox((!String.IsNullOrEmpty(((ExportParameter)exportParameter).Description)? ("Description: "+ ((ExportParameter)exportParameter).Description) : ((ExportParameter)exportParameter).Description),"ReportDescription",false,BELLARIASize.stdBigLayerMargin)
                }
            };

            return reportItemsType;
        }

        private DataSetsType CreateDataSets()
        {
            DataSetsType dataSetsType = new DataSetsType();
            dataSetsType.DataSet = new DataSetType[]{CreateDataSet()};

            return dataSetsType;
        }

        /// <summary>
        /// The dataset is named "Table" and combines the query with one field per entry in
        /// AllFields.
        /// </summary>
        private DataSetType CreateDataSet()
        {
            DataSetType dataSetType = new DataSetType();
            dataSetType.Name = "Table";
            dataSetType.Items = new object[] { CreateQuery(), CreateFields() };

            return dataSetType;
        }

        /// <summary>
        /// The query names the "sourceDB" data source and has an empty command text.
        /// </summary>
        private QueryType CreateQuery()
        {
            QueryType queryType = new QueryType();
            queryType.Items = new object[] { "sourceDB", "" };
            queryType.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.DataSourceName, ItemsChoiceType1.CommandText };

            return queryType;
        }

        /// <summary>
        /// Builds fields in the same order as AllFields; an empty list yields no fields, and an
        /// unset list throws NullReferenceException.
        /// </summary>
        private FieldsType CreateFields()
        {
            FieldsType fieldsType = new FieldsType();
            fieldsType.Field = new FieldType[m_allFields.Count];

            for (int index = 0; index < m_allFields.Count; ++index)
            {
                fieldsType.Field[index] = CreateField(m_allFields[index]);
            }
            return fieldsType;
        }

        private FieldType CreateField(string fieldName)
        {
            FieldType fieldType = new FieldType();
            fieldType.Name = fieldName;
            // The field's data value is its own name, so the column name and the source column
            // must be the same.
            fieldType.Items = new object[] { fieldName };
            return fieldType;
        }

        private PageType CreatePage()
        {
            PageType pageType = new PageType();
            // The page width and height are copied as strings from the export settings without
            // conversion, so they need units RDL accepts, such as "11in".
            pageType.Items = new object[]{CreatePageFooter(),((ExportParameter)exportParameter).PageWidth,((ExportParameter)exportParameter).PageHeight};
            pageType.ItemsElementName = new ItemsChoiceType77[] { ItemsChoiceType77.PageFooter, ItemsChoiceType77.PageWidth, ItemsChoiceType77.PageHeight };
            return pageType;
        }

        private PageSectionType CreatePageFooter()
        {
            PageSectionType pageSectionType = new PageSectionType();
            // The footer is 0.5in tall and is printed on the first and last pages as well.
            pageSectionType.Items = new object[] { "0.5in", FooterTexts(), true, true };
            pageSectionType.ItemsElementName = new ItemsChoiceType76[] { ItemsChoiceType76.Height, ItemsChoiceType76.ReportItems, ItemsChoiceType76.PrintOnFirstPage, ItemsChoiceType76.PrintOnLastPage };
            return pageSectionType;
        }

        /// <summary>
        /// A header uses the title font size and weight; other text uses the layer text settings.
        /// Both take their colour from the theme.
        /// </summary>
        private StyleType CreateTextStyle(bool header)
        {
            return new StyleType() { Items = new object[] { GetTextFontColor, (header ? BELLARIASize.fntSizeTitle : BELLARIASize.fntSizeLayerText), (header ? BELLARIASize.fntWeightTitle : BELLARIASize.fntWeightLayerText), BELLARIASize.fntFamily }, ItemsElementName = new ItemsChoiceType4[] { ItemsChoiceType4.Color, ItemsChoiceType4.FontSize, ItemsChoiceType4.FontWeight, ItemsChoiceType4.FontFamily } };
        }

        /// <summary>
        /// The logo is hidden when ImageName is empty, loading failed, or needLogo is false. This
        /// relies on ImageData having run earlier in CreateReport.
        /// </summary>
        private ImageType SetImageToReport()
        {
            return new ImageType()
            {
                Name = "logo_img",
                ItemsElementName = new ItemsChoiceType15[] { 
                                                ItemsChoiceType15.Left, 
                                                ItemsChoiceType15.Top, 
                                                ItemsChoiceType15.Value, 
                                                ItemsChoiceType15.Source,
                                                ItemsChoiceType15.Sizing,
                                                ItemsChoiceType15.Height,
                                                ItemsChoiceType15.Width,
                                                ItemsChoiceType15.Visibility},
                Items = new object[]{
                                    BELLARIASize.stdImageLeft,
                                    BELLARIASize.stdImageTop,
                                    BELLARIASize.imgLogoname,
                                    Rdl.ImageTypeSource.Embedded, 
                                    Rdl.ImageTypeSizing.Fit,
                                    BELLARIASize.stdImageHeight,
                                    BELLARIASize.stdImageWidth,
                                    new VisibilityType(){
                                        Items=new string[]{((String.IsNullOrEmpty(((ExportParameter)exportParameter).ImageName)) || !availableImage || !((ExportParameter)exportParameter).needLogo) ? "true" : "false"},
                                        ItemsElementName = new ItemsChoiceType7[]{ItemsChoiceType7.Hidden}
                                        }
                                    }
            };
        }

        /// <summary>
        /// Headers build their paragraphs in TextMode.Textbox and other text in TextMode.Table. The
        /// left offset uses the same test as the logo's visibility: it is "0in" when the logo is
        /// hidden and "1.5in" when it is shown, so the text starts beside the logo. A null or empty
        /// text hides the box.
        /// </summary>
        private TextboxType CreateTextbox(string text, string name, bool header, string topMargin)
        {
            return new TextboxType()
            {
                Name = BELLARIASize.stdNameCategory + name,
                ItemsElementName = new ItemsChoiceType14[] { 
                                            ItemsChoiceType14.Paragraphs, 
                                            ItemsChoiceType14.Height, 
                                            ItemsChoiceType14.Style, 
                                            ItemsChoiceType14.CanGrow, 
                                            ItemsChoiceType14.Top,
                                            ItemsChoiceType14.Left,
                                            ItemsChoiceType14.Visibility },
                Items = new object[]{tableGen.CreateTextParagraphs(text,(header?TextMode.Textbox:TextMode.Table)), (header?BELLARIASize.stdFontSizeTitle:BELLARIASize.stdFontSizeLayerText),CreateTextStyle(header), true, topMargin,
                                    ((String.IsNullOrEmpty(((ExportParameter)exportParameter).ImageName)) || !availableImage || !((ExportParameter)exportParameter).needLogo) ? "0in" : "1.5in",
                                    new VisibilityType(){
                                        Items=new string[]{String.IsNullOrEmpty(text) ? "true" : "false"},
                                        ItemsElementName = new ItemsChoiceType7[]{ItemsChoiceType7.Hidden}
                                        }
                                    }
            };
        }
        /// <summary>
        /// The footer holds two textboxes: the footer text and the page number.
        /// </summary>
        private ReportItemsType FooterTexts()
        {
            ReportItemsType reportItemsType = new ReportItemsType();
            reportItemsType.Items = new object[] { CreateCopyRightsText(), CreatePageNumber() };
            return reportItemsType;
        }

        /// <summary>
        /// Shown only when FooterText is non-empty and needFooter is true; element names and items
        /// both list Left before Top, so they stay aligned.
        /// </summary>
        private TextboxType CreateCopyRightsText()
        {
            return new TextboxType()
            {
                Name = BELLARIASize.stdNameCategory + "CopyRights",
                ItemsElementName = new ItemsChoiceType14[] {
                    ItemsChoiceType14.Height,
                    ItemsChoiceType14.Paragraphs, 
                    ItemsChoiceType14.CanGrow, 
                    ItemsChoiceType14.Style,
                    ItemsChoiceType14.Left,
                    ItemsChoiceType14.Top,
                    ItemsChoiceType14.Visibility },
                Items = new object[]{BELLARIASize.strFooterHeight, tableGen.CreateTextParagraphs(((ExportParameter)exportParameter).FooterText,TextMode.Textbox), true, CopyRightsStyle(),BELLARIASize.strFooterLeft,BELLARIASize.strFooterTop,new VisibilityType(){
                    Items=new string[]{(!String.IsNullOrEmpty(((ExportParameter)exportParameter).FooterText) && ((ExportParameter)exportParameter).needFooter) ? "false" : "true"},
                    ItemsElementName = new ItemsChoiceType7[]{ItemsChoiceType7.Hidden}
                    }}
            };
        }

        /// <summary>
        /// Hidden unless needPageNumber is set. Here the element names list Top before Left,
        /// matching the item order strFooterTop then strFooterPageLeft.
        /// </summary>
        private TextboxType CreatePageNumber()
        {
            return new TextboxType()
            {
                Name = BELLARIASize.stdNameCategory + "PageNumber",
                ItemsElementName = new ItemsChoiceType14[] { 
                    ItemsChoiceType14.Height,
                    ItemsChoiceType14.Paragraphs, 
                    ItemsChoiceType14.CanGrow, 
                    ItemsChoiceType14.Style,
                    ItemsChoiceType14.Top,
                    ItemsChoiceType14.Left,
                    ItemsChoiceType14.Visibility },
                Items = new object[]{BELLARIASize.strFooterHeight, tableGen.CreateTextParagraphs(BELLARIASize.strPageSpecify,TextMode.Textbox), true, CopyRightsStyle(),BELLARIASize.strFooterTop, BELLARIASize.strFooterPageLeft, new VisibilityType(){
                    Items=new string[]{((ExportParameter)exportParameter).needPageNumber? "false" : "true"},
                    ItemsElementName = new ItemsChoiceType7[]{ItemsChoiceType7.Hidden}
                    }}
            };
        }

        /// <summary>
        /// Footer textboxes share this style: the footer font size plus the theme's text colour.
        /// </summary>
        private StyleType CopyRightsStyle()
        {
            StyleType st = new StyleType();

            st.ItemsElementName = new ItemsChoiceType4[] { ItemsChoiceType4.FontSize, ItemsChoiceType4.Color };
            st.Items = new object[] { BELLARIASize.fntSizeFooter, GetTextFontColor };

            return st;
        }

        /// <summary>
        /// Builds a new report on every call, so changes to exportParameter or the field lists made
        /// between calls appear in the next output.
        /// </summary>
        public void WriteXml(Stream stream)
        {
            new XmlSerializer(typeof(Report)).Serialize(stream, CreateReport());
        }

        /// <summary>
        /// Only sets the default font colour; exportParameter and both field lists stay null until
        /// the caller assigns them.
        /// </summary>
        public RdlGenerator()
        {
            fontColor = BELLARIASize.strThemeFontColor;
        }
    }
}
