// The RDL 2008 report definition classes (namespace http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition)
// that RdlGenerator and TableRdlGenerator build and XmlSerializer writes, and the types the other Rdl classes here name.
// Written by hand in the form xsd.exe gives them, with only the elements and attributes the code sets.
namespace Rdl {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IsNullable=false)]
    public partial class Report {
        /// <summary>
        /// XmlSerializer writes these children in array order, so the order in which entries are
        /// added is the order they appear in the file.
        /// </summary>
        private object[] itemsField;
        private ItemsChoiceType80[] itemsElementNameField;
        
        /// <summary>
        /// Body, DataSets, DataSources, EmbeddedImages and Page each have their own .NET type.
        /// Width is a plain string with a unit, such as "6.5in".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Body", typeof(BodyType))]
        [System.Xml.Serialization.XmlElementAttribute("DataSets", typeof(DataSetsType))]
        [System.Xml.Serialization.XmlElementAttribute("DataSources", typeof(DataSourcesType))]
        [System.Xml.Serialization.XmlElementAttribute("EmbeddedImages", typeof(EmbeddedImagesType))]
        [System.Xml.Serialization.XmlElementAttribute("Page", typeof(PageType))]
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        /// <summary>
        /// This array runs parallel to Items: entry i names the element written for Items[i]. Both
        /// arrays must therefore be set together, with the same length and the same order. Once a
        /// choice identifier is declared, every entry needs a name here, including entries whose
        /// type alone would identify them, such as Body. XmlIgnore keeps this array itself out of
        /// the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType80[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    /// <summary>
    /// The serializer matches these member names against the XmlElementAttribute names on
    /// Report.Items. Renaming one side without the other breaks serialization. Numeric values play
    /// no part in the XML, and IncludeInSchema=false keeps the enum out of generated schemas.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType80 {
        Body,
        DataSets,
        DataSources,
        EmbeddedImages,
        Page,
        Width
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class EmbeddedImagesType {
        /// <summary>
        /// There is one EmbeddedImage element per array entry. A null array writes an
        /// EmbeddedImages element with no children.
        /// </summary>
        private EmbeddedImageType[] embeddedImageField;
        
        [System.Xml.Serialization.XmlElementAttribute("EmbeddedImage")]
        public EmbeddedImageType[] EmbeddedImage { get { return this.embeddedImageField; } set { this.embeddedImageField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class EmbeddedImageType {
        private object[] itemsField;
        private ItemsChoiceType78[] itemsElementNameField;
        private string nameField;
        
        /// <summary>
        /// ImageData and MIMEType are both strings, so only ItemsElementName tells them apart. In
        /// RDL, ImageData carries the image bytes as base64 text, and MIMEType holds a type such as
        /// "image/png".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ImageData", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MIMEType", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType78[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
        
        /// <summary>
        /// An ImageType with Source set to Embedded names this image in its Value, so the name must
        /// be unique among the embedded images.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    /// <summary>
    /// These names must match the XmlElementAttribute names on EmbeddedImageType.Items exactly.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType78 {
        ImageData,
        MIMEType
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class DataSourcesType {
        private DataSourceType[] dataSourceField;
        
        [System.Xml.Serialization.XmlElementAttribute("DataSource")]
        public DataSourceType[] DataSource { get { return this.dataSourceField; } set { this.dataSourceField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class DataSourceType {
        private object[] itemsField;
        private string nameField;
        
        /// <summary>
        /// Only ConnectionProperties is mapped, so every entry in Items must be a
        /// ConnectionPropertiesType. Any other type fails when serializing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ConnectionProperties", typeof(ConnectionPropertiesType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        /// <summary>
        /// QueryType's DataSourceName refers to a data source by this name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ConnectionPropertiesType {
        private object[] itemsField;
        private ItemsChoiceType[] itemsElementNameField;
        
        /// <summary>
        /// ConnectString and DataProvider are both strings, so only the matching ItemsElementName
        /// entry decides which element a value goes into. Swapping two entries in one array but not
        /// in the other swaps the two values in the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ConnectString", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("DataProvider", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    /// <summary>
    /// These member names must match the XmlElementAttribute names on
    /// ConnectionPropertiesType.Items.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        ConnectString,
        DataProvider
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class DataSetsType {
        private DataSetType[] dataSetField;
        
        [System.Xml.Serialization.XmlElementAttribute("DataSet")]
        public DataSetType[] DataSet { get { return this.dataSetField; } set { this.dataSetField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class DataSetType {
        private object[] itemsField;
        private string nameField;
        
        /// <summary>
        /// Fields and Query have different types, so the serializer picks each element from the
        /// runtime type of the entry, and no choice array is needed.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Fields", typeof(FieldsType))]
        [System.Xml.Serialization.XmlElementAttribute("Query", typeof(QueryType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class QueryType {
        private object[] itemsField;
        private ItemsChoiceType1[] itemsElementNameField;
        
        /// <summary>
        /// CommandText and DataSourceName are both strings. DataSourceName has to equal the Name of
        /// a DataSourceType under the report's DataSources.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CommandText", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("DataSourceName", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType1[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    /// <summary>
    /// These member names must match the XmlElementAttribute names on QueryType.Items.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        CommandText,
        DataSourceName
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class FieldsType {
        private FieldType[] fieldField;
        
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public FieldType[] Field { get { return this.fieldField; } set { this.fieldField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class FieldType {
        private object[] itemsField;
        private string nameField;
        
        /// <summary>
        /// DataField is the column name as the query returns it. Name, below, is what report
        /// expressions use, as in =Fields!Name.Value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DataField", typeof(string))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        /// <summary>
        /// Field names must be unique within one data set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class BodyType {
        private object[] itemsField;
        
        /// <summary>
        /// Height, ReportItems and Style have distinct types, so the runtime type of each entry
        /// picks its element name. Adding a second string element here would require a choice
        /// identifier.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ReportItems", typeof(ReportItemsType))]
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ReportItemsType {
        private object[] itemsField;
        
        /// <summary>
        /// Image, Tablix and Textbox are likewise told apart by type. Their Name attributes must be
        /// unique across the whole report.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(ImageType))]
        [System.Xml.Serialization.XmlElementAttribute("Tablix", typeof(TablixType))]
        [System.Xml.Serialization.XmlElementAttribute("Textbox", typeof(TextboxType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class PageType {
        private object[] itemsField;
        private ItemsChoiceType77[] itemsElementNameField;
        
        /// <summary>
        /// PageHeight and PageWidth are both strings with units, for example "11in" and "8.5in", so
        /// the choice array decides which is which.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PageFooter", typeof(PageSectionType))]
        [System.Xml.Serialization.XmlElementAttribute("PageHeight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PageWidth", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType77[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType77 {
        PageFooter,
        PageHeight,
        PageWidth
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class PageSectionType {
        private object[] itemsField;
        private ItemsChoiceType76[] itemsElementNameField;
        
        /// <summary>
        /// PrintOnFirstPage and PrintOnLastPage are both bool, written as "true" or "false". Height
        /// is a string. With two values of the same type, the choice array is the only thing that
        /// tells them apart.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PrintOnFirstPage", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("PrintOnLastPage", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("ReportItems", typeof(ReportItemsType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType76[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType76 {
        Height,
        PrintOnFirstPage,
        PrintOnLastPage,
        ReportItems
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class StyleType {
        private object[] itemsField;
        private ItemsChoiceType4[] itemsElementNameField;
        
        /// <summary>
        /// Seven of these are strings and three are BorderType. The name array therefore decides
        /// which string property a value sets, and which side a border applies to. For example,
        /// Items {"Bold", border} with ItemsElementName {FontWeight, BottomBorder} writes
        /// &lt;FontWeight&gt;Bold&lt;/FontWeight&gt; and then &lt;BottomBorder&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BackgroundColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("BottomBorder", typeof(BorderType))]
        [System.Xml.Serialization.XmlElementAttribute("Color", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontFamily", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontSize", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontWeight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("LeftBorder", typeof(BorderType))]
        [System.Xml.Serialization.XmlElementAttribute("RightBorder", typeof(BorderType))]
        [System.Xml.Serialization.XmlElementAttribute("TextAlign", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("VerticalAlign", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType4 {
        BackgroundColor,
        BottomBorder,
        Color,
        FontFamily,
        FontSize,
        FontWeight,
        LeftBorder,
        RightBorder,
        TextAlign,
        VerticalAlign
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class BorderType {
        private object[] itemsField;
        private ItemsChoiceType2[] itemsElementNameField;
        
        /// <summary>
        /// A border's Color, Style and Width are all strings, such as "Black", "Solid" and "1pt",
        /// so each one relies on its name entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Color", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        Color,
        Style,
        Width
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class VisibilityType {
        private object[] itemsField;
        private ItemsChoiceType7[] itemsElementNameField;
        
        /// <summary>
        /// Hidden is a string, not a bool. It can hold "true" or "false", or an expression starting
        /// with "=" that is evaluated at render time.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Hidden", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType7[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType7 {
        Hidden
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ImageType {
        private object[] itemsField;
        private ItemsChoiceType15[] itemsElementNameField;
        private string nameField;
        
        /// <summary>
        /// Height, Left, Top, Value and Width are strings. Sizing and Source are enums written by
        /// member name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Sizing", typeof(ImageTypeSizing))]
        [System.Xml.Serialization.XmlElementAttribute("Source", typeof(ImageTypeSource))]
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Value", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Visibility", typeof(VisibilityType))]
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType15[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    /// <summary>
    /// Member names are written verbatim as element text, e.g.
    /// &lt;Sizing&gt;FitProportional&lt;/Sizing&gt;. Renaming a member changes the RDL that is
    /// produced.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public enum ImageTypeSizing {
        AutoSize,
        Fit,
        FitProportional,
        Clip
    }
    
    /// <summary>
    /// With Embedded, the ImageType's Value holds the Name of an EmbeddedImageType in the report's
    /// EmbeddedImages.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public enum ImageTypeSource {
        External,
        Embedded,
        Database
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType15 {
        Height,
        Left,
        Sizing,
        Source,
        Top,
        Value,
        Visibility,
        Width
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TextboxType {
        private object[] itemsField;
        private ItemsChoiceType14[] itemsElementNameField;
        private string nameField;
        
        /// <summary>
        /// CanGrow is a bool, written as "true" or "false". Height, Left and Top are strings with
        /// units.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CanGrow", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Paragraphs", typeof(ParagraphsType))]
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType))]
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Visibility", typeof(VisibilityType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType14[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
        
        /// <summary>
        /// Textbox names share the report-wide uniqueness rule with the other report items.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType14 {
        CanGrow,
        Height,
        Left,
        Paragraphs,
        Style,
        Top,
        Visibility
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ParagraphsType {
        private ParagraphType[] paragraphField;
        
        [System.Xml.Serialization.XmlElementAttribute("Paragraph")]
        public ParagraphType[] Paragraph { get { return this.paragraphField; } set { this.paragraphField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ParagraphType {
        private object[] itemsField;
        private ItemsChoiceType12[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType))]
        [System.Xml.Serialization.XmlElementAttribute("TextRuns", typeof(TextRunsType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType12[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType12 {
        Style,
        TextRuns
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TextRunsType {
        private TextRunType[] textRunField;
        
        [System.Xml.Serialization.XmlElementAttribute("TextRun")]
        public TextRunType[] TextRun { get { return this.textRunField; } set { this.textRunField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TextRunType {
        private object[] itemsField;
        private ItemsChoiceType11[] itemsElementNameField;
        
        /// <summary>
        /// Label is a string, Style a StyleType, and Value wraps its text in
        /// LocIDStringWithDataTypeAttribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Label", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType))]
        [System.Xml.Serialization.XmlElementAttribute("Value", typeof(LocIDStringWithDataTypeAttribute))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType11[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType11 {
        Label,
        Style,
        Value
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocIDStringWithDataTypeAttribute))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class StringWithDataTypeAttribute {
        private string valueField;
        
        /// <summary>
        /// XmlText writes the string as the element's text content. A Value of "=Fields!Name.Value"
        /// becomes &lt;Value&gt;=Fields!Name.Value&lt;/Value&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get { return this.valueField; } set { this.valueField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class LocIDStringWithDataTypeAttribute : StringWithDataTypeAttribute {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixType {
        private object[] itemsField;
        private ItemsChoiceType73[] itemsElementNameField;
        private string nameField;
        
        /// <summary>
        /// Left and Top are both strings, and both hierarchies share TablixHierarchyType. The
        /// choice array is what separates a row hierarchy from a column hierarchy, and Left from
        /// Top.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TablixBody", typeof(TablixBodyType))]
        [System.Xml.Serialization.XmlElementAttribute("TablixColumnHierarchy", typeof(TablixHierarchyType))]
        [System.Xml.Serialization.XmlElementAttribute("TablixRowHierarchy", typeof(TablixHierarchyType))]
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType73[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType73 {
        Left,
        TablixBody,
        TablixColumnHierarchy,
        TablixRowHierarchy,
        Top
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixHierarchyType {
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("TablixMembers", typeof(TablixMembersType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixMembersType {
        private TablixMemberType[] tablixMemberField;
        
        [System.Xml.Serialization.XmlElementAttribute("TablixMember")]
        public TablixMemberType[] TablixMember { get { return this.tablixMemberField; } set { this.tablixMemberField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixMemberType {
        private object[] itemsField;
        private ItemsChoiceType72[] itemsElementNameField;
        
        /// <summary>
        /// KeepWithGroup is written by enum member name, and RepeatOnNewPage as "true" or "false".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Group", typeof(GroupType))]
        [System.Xml.Serialization.XmlElementAttribute("KeepWithGroup", typeof(TablixMemberTypeKeepWithGroup))]
        [System.Xml.Serialization.XmlElementAttribute("RepeatOnNewPage", typeof(bool))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType72[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    /// <summary>
    /// Member names are written verbatim as element text, so renaming one changes the output.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public enum TablixMemberTypeKeepWithGroup {
        None,
        Before,
        After
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType72 {
        Group,
        KeepWithGroup,
        RepeatOnNewPage
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class GroupType {
        private string nameField;
        
        /// <summary>
        /// Group names must be unique within the report.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixBodyType {
        private object[] itemsField;
        
        /// <summary>
        /// TablixColumns and TablixRows have distinct types and are written in array order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TablixColumns", typeof(TablixColumnsType))]
        [System.Xml.Serialization.XmlElementAttribute("TablixRows", typeof(TablixRowsType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixColumnsType {
        private object[] itemsField;
        
        /// <summary>
        /// The number of TablixColumn entries must equal the number of TablixCell entries in each
        /// TablixRow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TablixColumn", typeof(TablixColumnType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixColumnType {
        private object[] itemsField;
        
        /// <summary>
        /// Width is a string with a unit, such as "1.5in".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixRowsType {
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("TablixRow", typeof(TablixRowType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixRowType {
        private object[] itemsField;
        
        /// <summary>
        /// Height is a string with a unit, such as "0.25in".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TablixCells", typeof(TablixCellsType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixCellsType {
        private object[] itemsField;
        
        /// <summary>
        /// Each row needs exactly one cell per TablixColumn, in column order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TablixCell", typeof(TablixCellType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class TablixCellType {
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("CellContents", typeof(CellContentsType))]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class CellContentsType {
        private object[] itemsField;
        private ItemsChoiceType71[] itemsElementNameField;
        
        /// <summary>
        /// Textbox is the only choice, so every ItemsElementName entry must be Textbox, one per
        /// Items entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Textbox", typeof(TextboxType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType71[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
    }
    
    /// <summary>
    /// This member name must match the XmlElementAttribute name on CellContentsType.Items.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType71 {
        Textbox
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ActionInfoType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ChartDataLabelType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ChartDerivedSeriesType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ChartMarkerType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class ChartSeriesType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class CustomPropertiesType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class SortExpressionsType {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public partial class StringLocIDType {
    }
    
    /// <summary>
    /// Member names are written verbatim as element text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    public enum ChartMemberTypeDataElementOutput {
        Output,
        NoOutput
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType23 {
        /// <summary>
        /// Item stands for the entries caught by the XmlAnyElement on
        /// ChartNoMoveDirectionsType.Items. "##any:" is the name XmlSerializer matches for those
        /// entries. An unknown element that is read back lands in Items as an XmlElement, with Item
        /// at the same index in ItemsElementName. Every other member name must stay equal to an
        /// element name declared on that Items property.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        Down,
        DownLeft,
        DownRight,
        Left,
        Right,
        Up,
        UpLeft,
        UpRight
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition", IncludeInSchema=false)]
    public enum ItemsChoiceType24 {
        /// <summary>
        /// This works the same way as ItemsChoiceType23. Item marks an Items entry of
        /// ChartSmartLabelType that came through XmlAnyElement and is held as an XmlElement. The
        /// other names must match the XmlElementAttribute names on that Items property, because the
        /// serializer looks members up by name, not by numeric value.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        AllowOutSidePlotArea,
        CalloutBackColor,
        CalloutLineAnchor,
        CalloutLineColor,
        CalloutLineStyle,
        CalloutLineWidth,
        CalloutStyle,
        ChartNoMoveDirections,
        Disabled,
        MarkerOverlapping,
        MaxMovingDistance,
        MinMovingDistance,
        ShowOverlapped
    }
}
