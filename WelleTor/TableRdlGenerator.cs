/*
 * Builds the object tree for an RDL Tablix that shows one column per name in Fields, with a header
 * row of field names and a content row of field-value expressions. CreateTable is the entry point;
 * it assembles the column hierarchy, the row hierarchy and the body through a chain of private
 * builders, each returning one node that its caller places into an Items array. Fields and
 * PageWidth must be set before CreateTable runs, because the column count, the cell count and the
 * column widths all come from them. Theme picks the colours. GetTextFontColor and
 * GetAlterTableRowColor read it and share one cached colour field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;

namespace WelleTor
{
    /// <summary>
    /// Most RDL nodes here keep their children in an Items array, and each entry is labelled by the
    /// entry at the same position in ItemsElementName, so the two arrays must keep the same length
    /// and order.
    /// </summary>
    class TableRdlGenerator
    {
        /// <summary>
        /// Backing list for Fields. It is not guarded against null, so every builder that reads
        /// Count throws until Fields is assigned.
        /// </summary>
        List<String> m_fields;
        public List<String> Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        /// <summary>
        /// Only ever cast to String and parsed as a number of inches after the "in" suffix is
        /// stripped. Any other type makes the cast in CreateTablixColumns throw.
        /// </summary>
        public Object PageWidth;
        public Object Theme;

        /// <summary>
        /// Shared by both colour properties. Whichever of them matched last leaves its value here.
        /// </summary>
        String fontColor;

        /// <summary>
        /// Maps the four known theme names to a text colour. If Theme is not a string or matches
        /// none of them, the property returns whatever fontColor already holds. That may be a row
        /// colour stored by GetAlterTableRowColor, or null before any match.
        /// </summary>
        public String GetTextFontColor
        {
            get
            {
                if (Theme as String == "Colour")
                {
                    fontColor = "White";
                }
                else if (Theme as String == "Grey")
                {
                    fontColor = "White";
                }
                else if (Theme as String == "Colour-Light")
                {
                    fontColor = "Black";
                }
                else if (Theme as String == "Grey-Light")
                {
                    fontColor = "Black";
                }
                return fontColor;
            }
        }

        /// <summary>
        /// Gives the accent colour used for header backgrounds and the outer and bottom borders. It
        /// writes into the same fontColor field, so an unmatched Theme returns the last stored
        /// value.
        /// </summary>
        public String GetAlterTableRowColor
        {
            get
            {
                if (Theme as String == "Colour")
                {
                    fontColor = "DodgerBlue";
                }
                else if (Theme as String == "Grey")
                {
                    fontColor = "SlateGray";
                }
                else if (Theme as String == "Colour-Light")
                {
                    fontColor = "mediumblue";
                }
                else if (Theme as String == "Grey-Light")
                {
                    fontColor = "DimGray";
                }
                return fontColor;
            }
        }
        /// <summary>
        /// The fixed table name "Table158" means two tables built this way in one report would
        /// share a name.
        /// </summary>
        public Rdl.TablixType CreateTable()
        {
            Rdl.TablixType table = new Rdl.TablixType();
            table.Name = "Table158";

            // Top and Left are placed at zero points, after the hierarchies and the body, matching
            // the order of the element names below.
            table.Items = new object[] {
               CreateTablixColumnHierarchy(),
               CreateTablixRowHierarchy(),
               CreateTablixBody(),
               "0pt",
               "0pt",
          };
            table.ItemsElementName = new Rdl.ItemsChoiceType73[]{
                Rdl.ItemsChoiceType73.TablixColumnHierarchy,
                Rdl.ItemsChoiceType73.TablixRowHierarchy,
                Rdl.ItemsChoiceType73.TablixBody,
                Rdl.ItemsChoiceType73.Top,
                Rdl.ItemsChoiceType73.Left
             };

            return table;
        }

        #region TableColumnHierarchy
        /// <summary>
        /// Wraps the column members in a single-item hierarchy.
        /// </summary>
        private Rdl.TablixHierarchyType CreateTablixColumnHierarchy()
        {
            Rdl.TablixHierarchyType hierarchy = new Rdl.TablixHierarchyType();

            hierarchy.Items = new object[] {
               CreateTablixColumnMembers(),
          };
            return hierarchy;
        }
        /// <summary>
        /// Creates one empty member per field. The count must equal the number of columns and the
        /// number of cells per row, all three of which come from m_fields.Count.
        /// </summary>
        private Rdl.TablixMembersType CreateTablixColumnMembers()
        {
            Rdl.TablixMembersType columnMembers = null;

            columnMembers = new Rdl.TablixMembersType();
            columnMembers.TablixMember = new Rdl.TablixMemberType[m_fields.Count];
            for (int i = 0; i < m_fields.Count; i++)
            {
                columnMembers.TablixMember[i] = new Rdl.TablixMemberType();
            }
            return columnMembers;
        }
        #endregion

        #region TablixRowHierarchy
        /// <summary>
        /// Wraps the two row members in a single-item hierarchy.
        /// </summary>
        private Rdl.TablixHierarchyType CreateTablixRowHierarchy()
        {
            Rdl.TablixHierarchyType hierarchy = new Rdl.TablixHierarchyType();

            hierarchy.Items = new object[] {
               CreateTablixRowMembers(),
          };

            return hierarchy;
        }
        private Rdl.TablixMembersType CreateTablixRowMembers()
        {
            Rdl.TablixMembersType rowMembers = null;

            rowMembers = new Rdl.TablixMembersType();
            // Index 0 lines up with the header row and index 1 with the content row built in
            // CreateTablixRows, so the two orders must match.
            rowMembers.TablixMember = new Rdl.TablixMemberType[2];
            rowMembers.TablixMember[1] = new Rdl.TablixMemberType();
            // The row member at index 1 holds only a named group, with no group expressions set
            // here.
            rowMembers.TablixMember[1].Items = new object[] {
               new Rdl.GroupType {
                  Name="Group159",
               },
          };
            rowMembers.TablixMember[1].ItemsElementName = new Rdl.ItemsChoiceType72[]{
              Rdl.ItemsChoiceType72.Group
             };

            // The header member stays with the group that follows it and repeats on each new page.
            rowMembers.TablixMember[0] = new Rdl.TablixMemberType();
            rowMembers.TablixMember[0].Items = new object[]{
               Rdl.TablixMemberTypeKeepWithGroup.After,
               true
            };
            rowMembers.TablixMember[0].ItemsElementName = new Rdl.ItemsChoiceType72[] {
              Rdl.ItemsChoiceType72.KeepWithGroup,
              Rdl.ItemsChoiceType72.RepeatOnNewPage
              };



            return rowMembers;
        }
        #endregion

        #region CreateTablixBody
        /// <summary>
        /// The body holds the column widths first, then the rows.
        /// </summary>
        private Rdl.TablixBodyType CreateTablixBody()
        {
            Rdl.TablixBodyType tablixBody = new Rdl.TablixBodyType();
            tablixBody.Items = new object[] {
               CreateTablixColumns(),
               CreateTablixRows(),
          };
            return tablixBody;
        }
        /// <summary>
        /// Splits the page width evenly across the fields and gives every column the same width
        /// string.
        /// </summary>
        private Rdl.TablixColumnsType CreateTablixColumns()
        {
            Rdl.TablixColumnsType columns = null;
            // Calculate width of each cell based on available Page Size
            double cellWidth = 0.0;
            columns = new Rdl.TablixColumnsType();

            columns.Items = new object[m_fields.Count];

            // For example, PageWidth "7.5in" with 3 fields gives 7.5 / 3 = 2.5, written as
            // "2.5in". The invariant culture keeps the decimal point a dot on both the parsing and
            // the formatting side.
            cellWidth = double.Parse(((String)PageWidth).Replace("in", ""), CultureInfo.InvariantCulture) / double.Parse(m_fields.Count.ToString());

            // With no fields the loop adds nothing, so the columns array stays empty.
            for (int i = 0; i < m_fields.Count; i++)
            {
                columns.Items[i] = new Rdl.TablixColumnType
                {
                    Items = new object[] {
                    ((double)(cellWidth)).ToString(CultureInfo.InvariantCulture) +  "in"
                   }
                };
            }
            return columns;
        }
        /// <summary>
        /// Header first, then content, in the same order as the row members.
        /// </summary>
        private Rdl.TablixRowsType CreateTablixRows()
        {
            Rdl.TablixRowsType tablixRows = new Rdl.TablixRowsType();
            tablixRows.Items = new object[] {
               CreateTablixHeaderRow(),
               CreateTablixContentRow(),
          };
            return tablixRows;
        }
        #endregion

        #region   TablixRow (Header)
        /// <summary>
        /// The row height comes before the cells here, while the content row lists its cells before
        /// its height.
        /// </summary>
        private Rdl.TablixRowType CreateTablixHeaderRow()
        {
            Rdl.TablixRowType tablixRow = new Rdl.TablixRowType();
            tablixRow.Items = new object[] {
               "1.8599in",
               CreateTablixHeaderCells(),
          };
            return tablixRow;
        }
        /// <summary>
        /// Builds one header cell per field, passing the column index so the borders can tell the
        /// first and last columns apart.
        /// </summary>
        private Rdl.TablixCellsType CreateTablixHeaderCells()
        {
            Rdl.TablixCellsType tablixCells = null;

            tablixCells = new Rdl.TablixCellsType();
            tablixCells.Items = new object[m_fields.Count];
            for (int i = 0; i < m_fields.Count; i++)
            {
                tablixCells.Items[i] = CreateTablixHeaderCell(m_fields[i], i);
            }
            return tablixCells;
        }
        private Rdl.TablixCellType CreateTablixHeaderCell(string fieldName, int count)
        {
            Rdl.TablixCellType cell = new Rdl.TablixCellType();
            cell.Items = new object[] {
               CreateTablixHeaderCellContent( fieldName, count),
          };
            return cell;
        }
        private Rdl.CellContentsType CreateTablixHeaderCellContent(string fieldName, int count)
        {
            Rdl.CellContentsType cellContent = null;

            cellContent = new Rdl.CellContentsType();
            cellContent.Items = new object[] {
               CreateTablixHeaderCellTextbox( fieldName, count),
          };

            cellContent.ItemsElementName = new Rdl.ItemsChoiceType71[] {
          Rdl.ItemsChoiceType71.Textbox,
          };

            return cellContent;
        }
        /// <summary>
        /// Shows the field name itself as literal text, styled for the header. CanGrow is set to
        /// true.
        /// </summary>
        private Rdl.TextboxType CreateTablixHeaderCellTextbox(string fieldName, int count)
        {
            Rdl.TextboxType textbox = null;

            textbox = new Rdl.TextboxType();
            // For example, field "Amount" in column 2 becomes "Amount_2". The suffix keeps header
            // names different from the content textbox, which uses the bare field name.
            textbox.Name = fieldName+"_" + count;

            textbox.Items = new object[] {
               CreateTextParagraphs( fieldName, TextMode.TablixHeaderRowCell),
               CreateTablixHeaderCellTextboxStyle(count),
               true,
          };
            textbox.ItemsElementName = new Rdl.ItemsChoiceType14[] {
               Rdl.ItemsChoiceType14.Paragraphs,
               Rdl.ItemsChoiceType14.Style,
               Rdl.ItemsChoiceType14.CanGrow,
          };
            return textbox;
        }
        /// <summary>
        /// The header cell has a white foreground, the theme accent as background, 7pt text, and
        /// the outer-edge borders from CreateCellRightBorder, centred both ways.
        /// </summary>
        private Rdl.StyleType CreateTablixHeaderCellTextboxStyle(int count)
        {
            Rdl.StyleType style = null;

            style = new Rdl.StyleType();
            style.Items = new object[] {
               "White",
               GetAlterTableRowColor,
               "7pt",
               CreateCellRightBorder( count, "Right"),
               CreateCellRightBorder( count, "Left"),
               "Center",
               "Middle",
          };
            style.ItemsElementName = new Rdl.ItemsChoiceType4[] {
               Rdl.ItemsChoiceType4.Color,
               Rdl.ItemsChoiceType4.BackgroundColor,
               Rdl.ItemsChoiceType4.FontSize,
               Rdl.ItemsChoiceType4.RightBorder,
               Rdl.ItemsChoiceType4.LeftBorder,
               Rdl.ItemsChoiceType4.TextAlign,
               Rdl.ItemsChoiceType4.VerticalAlign,
          };
            return style;
        }
        #endregion

        #region TablixRow (Content)
        /// <summary>
        /// Height follows the cells in this row's Items.
        /// </summary>
        private Rdl.TablixRowType CreateTablixContentRow()
        {
            Rdl.TablixRowType tablixRow = new Rdl.TablixRowType();
            tablixRow.Items = new object[] {
               CreateTablixCells(),
               "2.75591in",
          };
            return tablixRow;
        }
        /// <summary>
        /// Builds one content cell per field, in the same order as the header cells so each value
        /// sits under its name.
        /// </summary>
        private Rdl.TablixCellsType CreateTablixCells()
        {
            Rdl.TablixCellsType tablixCells = null;
            tablixCells = new Rdl.TablixCellsType();
            tablixCells.Items = new object[m_fields.Count];

            for (int i = 0; i < m_fields.Count; i++)
            {
                tablixCells.Items[i] = CreateTablixCell(m_fields[i], i);
            }
            return tablixCells;
        }
        private Rdl.TablixCellType CreateTablixCell(string fieldName, int count)
        {
            Rdl.TablixCellType cell = new Rdl.TablixCellType();
            cell.Items = new object[] {
               CreateTablixCellContent( fieldName, count),
          };
            return cell;
        }
        private Rdl.CellContentsType CreateTablixCellContent(string fieldName, int count)
        {
            Rdl.CellContentsType cellContent = null;

            cellContent = new Rdl.CellContentsType();
            cellContent.Items = new object[] {
               CreateTablixCellTextbox( fieldName, count),
          };

            cellContent.ItemsElementName = new Rdl.ItemsChoiceType71[] {
          Rdl.ItemsChoiceType71.Textbox,
          };

            return cellContent;
        }
        /// <summary>
        /// The text is the expression "=Fields!" + name + ".Value". For example, "Amount" becomes
        /// "=Fields!Amount.Value", which then becomes both the label and the value of the text run.
        /// </summary>
        private Rdl.TextboxType CreateTablixCellTextbox(string fieldName, int count)
        {
            Rdl.TextboxType textbox = null;

            textbox = new Rdl.TextboxType();
            // Named by the bare field name, so two equal entries in Fields would give two
            // textboxes with the same name.
            textbox.Name = fieldName;
            textbox.Items = new object[] {
               CreateTextParagraphs( "=Fields!"+fieldName+".Value", TextMode.TablixRowCell),
               CreateTableCellTextboxStyle(count),
               true,
          };
            textbox.ItemsElementName = new Rdl.ItemsChoiceType14[] {
               Rdl.ItemsChoiceType14.Paragraphs,
               Rdl.ItemsChoiceType14.Style,
               Rdl.ItemsChoiceType14.CanGrow,
          };
            return textbox;
        }
        /// <summary>
        /// Only two edges are drawn: the "Right" border of the first column and the "Left" border
        /// of the last. Each of these is solid in the accent colour; every other edge is LightGrey
        /// with style None. With 3 fields, column 0 gets a solid right edge, column 2 a solid left
        /// edge, and column 1 neither. With one field, index 0 is both first and last, so both
        /// edges are solid.
        /// </summary>
        private Rdl.BorderType CreateCellRightBorder(int count, String position)
        {
            Rdl.BorderType cellRightBorder = null;

            cellRightBorder = new Rdl.BorderType();
            // The three values match Color, Width and Style in ItemsElementName below.
            cellRightBorder.Items = new object[] {
               ((count == 0 && String.Equals(position, "Right")) || (count == (Fields.Count -1) && String.Equals(position, "Left"))) ?GetAlterTableRowColor : "LightGrey",
               "1pt",
               ((count == 0 && String.Equals(position, "Right")) || (count == (Fields.Count - 1) && String.Equals(position, "Left"))) ? "Solid":"None",
          };

            cellRightBorder.ItemsElementName = new Rdl.ItemsChoiceType2[] {
          Rdl.ItemsChoiceType2.Color,
          Rdl.ItemsChoiceType2.Width,
          Rdl.ItemsChoiceType2.Style,
          };


            return cellRightBorder;
        }
        /// <summary>
        /// A solid 1pt bottom border in the theme accent colour, used under every content cell.
        /// </summary>
        private Rdl.BorderType CreateCellBottomBorderStyle()
        {
            Rdl.BorderType cellRightBorder = null;

            cellRightBorder = new Rdl.BorderType();
            cellRightBorder.Items = new object[] {
               GetAlterTableRowColor,
               "1pt",
               "Solid"
          };

            cellRightBorder.ItemsElementName = new Rdl.ItemsChoiceType2[] {
          Rdl.ItemsChoiceType2.Color,
          Rdl.ItemsChoiceType2.Width,
          Rdl.ItemsChoiceType2.Style,
          };


            return cellRightBorder;
        }

        /// <summary>
        /// Content cells have a white background, centred text, an accent bottom border, and the
        /// same outer-edge borders as the header.
        /// </summary>
        private Rdl.StyleType CreateTableCellTextboxStyle(int count)
        {
            Rdl.StyleType style = null;

            style = new Rdl.StyleType();
            style.Items = new object[] {
               "White",
               "Center",
               CreateCellBottomBorderStyle(),
               CreateCellRightBorder( count, "Right"),
               CreateCellRightBorder( count, "Left"),
          };
            style.ItemsElementName = new Rdl.ItemsChoiceType4[] {
               Rdl.ItemsChoiceType4.BackgroundColor,
               Rdl.ItemsChoiceType4.TextAlign,
               Rdl.ItemsChoiceType4.BottomBorder,
               Rdl.ItemsChoiceType4.RightBorder,
               Rdl.ItemsChoiceType4.LeftBorder,
          };


            return style;
        }

        #endregion

        /// <summary>
        /// Public, so it can be called outside the table builders. It always returns exactly one
        /// paragraph.
        /// </summary>
        public Rdl.ParagraphsType CreateTextParagraphs(String fieldName, TextMode textMode)
        {
            Rdl.ParagraphsType paragraphs = new Rdl.ParagraphsType();
            paragraphs.Paragraph = new Rdl.ParagraphType[]
            {CreateTextParagraph(fieldName, textMode)};
            return paragraphs;
        }
        /// <summary>
        /// The paragraph is centred in header cells and left-aligned for every other mode.
        /// CreateTextRunStyle sets its own alignment on the run as well.
        /// </summary>
        private Rdl.ParagraphType CreateTextParagraph(string fieldName, TextMode textMode)
        {
            Rdl.ParagraphType paragraph = null;

            paragraph = new Rdl.ParagraphType();
            paragraph.Items = new object[]
            {
                CreateTextRuns(fieldName, textMode),
                new Rdl.StyleType
                {
                    Items = new object[]
                    {
                        textMode == TextMode.TablixHeaderRowCell ? "Center"  : "Left"
                    },
                    ItemsElementName = new Rdl.ItemsChoiceType4[]
                    {
                        Rdl.ItemsChoiceType4.TextAlign,
                    }
                }
            };

            paragraph.ItemsElementName = new Rdl.ItemsChoiceType12[] {
               Rdl.ItemsChoiceType12.TextRuns,
               Rdl.ItemsChoiceType12.Style,
          };
            return paragraph;
        }
        /// <summary>
        /// Wraps a single text run.
        /// </summary>
        private Rdl.TextRunsType CreateTextRuns(string fieldName, TextMode textMode)
        {
            Rdl.TextRunsType textRuns = new Rdl.TextRunsType();
            textRuns.TextRun = new Rdl.TextRunType[]
            { CreateTextRun(fieldName, textMode)};
            return textRuns;
        }
        /// <summary>
        /// The same string goes in as both Label and Value. For content cells that is the field
        /// expression, so the label also holds the expression text.
        /// </summary>
        private Rdl.TextRunType CreateTextRun(string fieldName, TextMode textMode)
        {
            Rdl.TextRunType textRun = null;

            textRun = new Rdl.TextRunType();
            textRun.Items = new object[] {
               fieldName,
               new Rdl.LocIDStringWithDataTypeAttribute { Value = fieldName },
               CreateTextRunStyle(textMode),
          };
            textRun.ItemsElementName = new Rdl.ItemsChoiceType11[] {
               Rdl.ItemsChoiceType11.Label,
                Rdl.ItemsChoiceType11.Value,
                Rdl.ItemsChoiceType11.Style,
          };


            return textRun;
        }
        /// <summary>
        /// Starts from 9pt in the theme text colour, then overrides by mode. Row cells use black.
        /// Header cells use white, weight 800 and centred. HeaderTextbox uses 14pt at weight 800.
        /// The local fontColor hides the class field of the same name.
        /// </summary>
        private Rdl.StyleType CreateTextRunStyle(TextMode textMode)
        {
            string fontSize = "9pt";
            string fontWeight = "";
            string textAlign = "";
            // Reading this property can change the shared field as a side effect, and for unknown
            // themes it returns the field's earlier value.
            string fontColor = GetTextFontColor;
            Rdl.StyleType style = null;
            
            switch (textMode)
            {
                case TextMode.Textbox:
                    break;
                case TextMode.TablixRowCell:
                    fontColor = "Black";
                    break;
                case TextMode.TablixHeaderRowCell:
                    fontColor = "White";
                    fontWeight = "800";
                    textAlign = "Center";
                    break;
                case TextMode.HeaderTextbox:
                    fontSize = "14pt";
                    fontWeight = "800";
                    break;

                default:
                    break;
            }

            style = new Rdl.StyleType();
            // fontWeight and textAlign stay empty strings in modes that do not set them, and are
            // still written out with their element names.
            style.Items = new object[]{
                BELLARIASize.fntFamily,
                fontColor,
                fontSize,
                fontWeight,
                textAlign
            };
            style.ItemsElementName = new Rdl.ItemsChoiceType4[]{
                       Rdl.ItemsChoiceType4.FontFamily,
                       Rdl.ItemsChoiceType4.Color,
                       Rdl.ItemsChoiceType4.FontSize,
                       Rdl.ItemsChoiceType4.FontWeight,
                       Rdl.ItemsChoiceType4.TextAlign
            };


            return style;
        }
    }
}
