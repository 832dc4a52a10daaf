/*
 * Maps the current theme value to the colours that UI code reads for buttons, headers, menus, grid
 * views, combo boxes and charts. Each colour property switches on the shared theme field on every
 * read, so nothing is cached. Most branches get their colour by passing a colour name to
 * FormBase.StringToColor, and a few use System.Drawing.Color constants directly. A theme value
 * outside the four handled cases yields Color.Empty from the single colours and an empty
 * dictionary from ChartPoints. Alias properties forward to the main colour properties, so changing
 * one of those also changes its aliases.
 */
using System.Drawing;
using GeneralLib.Export;
using System.Collections.Generic;
namespace ValriRix
{
	/// <summary>
	/// Holds no state except the chosen theme, and every getter reads that field at the moment it
	/// is called.
	/// </summary>
	public class BELLARIAThemeManager
	{
		#region Fields

		/// <summary>
		/// The field is public and mutable, so assigning a new theme changes what every later
		/// property read returns. A colour read earlier stays as it was, though, so a caller has to
		/// read the colours again to follow the change.
		/// </summary>
		public BELLARIAThemes theme;

		#endregion

		#region Properties
		/// <summary>
		/// No check is made here, so an undefined enum value is stored as given and is caught only
		/// by the default branches of the getters, which give Color.Empty.
		/// </summary>
		public BELLARIAThemeManager(BELLARIAThemes theme)
		{
			this.theme = theme;
		}

		/// <summary>
		/// Unlike most getters, the Default case uses the Color.Orange constant rather than a name
		/// passed to StringToColor.
		/// </summary>
		public Color ButtonHoverBackColor
		{
			get
			{
				// This starting value is always overwritten, because every case of the switch
				// assigns c, including the default case.
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = Color.Orange;
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("LightGray");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightBlue");
						break;
					// Any value other than the four named themes, such as an integer cast to the
					// enum, ends here. Color.Empty has IsEmpty set to true, so callers can detect
					// that no colour was chosen.
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// Example: with theme set to Blue, the getter passes "LightCyan" to StringToColor and
		/// returns the result.
		/// </summary>
		public Color ButtonBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Orange");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Silver");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("LightGreen");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightCyan");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// The Gray case returns the same name, "Silver", here and in MainHeaderCenterBackColor, so
		/// under Gray the start and center header colours share one input.
		/// </summary>
		public Color MainHeaderStartBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Green");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Silver");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("SeaGreen");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("PowderBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color MainHeaderCenterBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Silver");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("SpringGreen");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// The Gray and Green cases both pass "White", so those two themes give the same value for
		/// this colour.
		/// </summary>
		public Color SecondHeaderCenterBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("LightGreen");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("White");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("White");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Aquamarine");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color SecondHeaderItemSelectedBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("LightGreen");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("LightGray");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Cyan");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// All four named themes pass "Gold". Only an unhandled theme value changes the result, and
		/// it gives Color.Empty.
		/// </summary>
		public Color HeaderItemSelectedBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Gold");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color HeaderItemHoverBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("LightGoldenrodYellow");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("LightCyan");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Lavender");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color SecondHeaderItemHoverBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("SpringGreen");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Silver");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("LightSeaGreen");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// The Default case uses the Color.Maroon constant. The other themes go through
		/// StringToColor, with Green and Blue sharing "Orange".
		/// </summary>
		public Color LabelHeaderForeColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = Color.Maroon;
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Navy");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Orange");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Orange");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color LabelHeaderBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Yellow");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Lavender");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("MintCream");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("MintCream");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color MenuButtonSelectedBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Silver");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Beige");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("AliceBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color MenuButtonSelectedBorderColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("RoyalBlue");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("DimGray");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Red");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("DodgerBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color MenuItemSelectedBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("LightCyan");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("AliceBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// The Default case passes "Lime", the same name that ComboBoxBackColor uses for Default.
		/// </summary>
		public Color DataGridViewHeaderEdgeBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Beige");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightSkyBlue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color DataGridViewHeaderMainBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("LightGreen");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("MintCream");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightCyan");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color DataGridViewSelectedCellBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Gray");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Blue");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// Every named theme passes "Maroon", so the theme only matters here for values outside the
		/// four cases.
		/// </summary>
		public Color DataGridViewSelectionForeColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Maroon");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("Maroon");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Maroon");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Maroon");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		/// <summary>
		/// Pairs with ComboBoxBackColor below. Under Blue, for example, the selected item uses
		/// "Cyan" while the box itself uses "LightCyan".
		/// </summary>
		public Color ComboBoxSelectionBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Gold");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("LightGray");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("LightYellow");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("Cyan");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}

		public Color ComboBoxBackColor
		{
			get
			{
				var c = Color.Empty;
				switch (theme)
				{
					case BELLARIAThemes.Default:
						c = FormBase.StringToColor("Lime");
						break;
					case BELLARIAThemes.Gray:
						c = FormBase.StringToColor("WhiteSmoke");
						break;
					case BELLARIAThemes.Green:
						c = FormBase.StringToColor("Beige");
						break;
					case BELLARIAThemes.Blue:
						c = FormBase.StringToColor("LightCyan");
						break;
					default:
						c = Color.Empty;
						break;
				}

				return c;
			}
		}
		#endregion

		#region Other names of the colours above
		/// <summary>
		/// MenuBGColor and MenuBackColor both forward to MenuButtonSelectedBackColor. They
		/// re-evaluate it on each read, so a change to the theme field shows up through them at
		/// once.
		/// </summary>
		public Color MenuBGColor { get { return MenuButtonSelectedBackColor; } }
		public Color MenuBackColor { get { return MenuButtonSelectedBackColor; } }
		/// <summary>
		/// ButtonSelectedColor, SelectedBackColor and BackgroundColor all return
		/// DataGridViewSelectedCellBackColor. Under Blue, for example, all three give the result of
		/// StringToColor("Blue").
		/// </summary>
		public Color ButtonSelectedColor { get { return DataGridViewSelectedCellBackColor; } }
		public Color SelectedBackColor { get { return DataGridViewSelectedCellBackColor; } }
		/// <summary>
		/// ButtonHoverColor and HoverBackColor forward to HeaderItemHoverBackColor, not to
		/// ButtonHoverBackColor, so the two button hover colours can differ. Under Default, for
		/// example, this gives the result of "LightGoldenrodYellow" while ButtonHoverBackColor
		/// gives Color.Orange.
		/// </summary>
		public Color ButtonHoverColor { get { return HeaderItemHoverBackColor; } }
		public Color HoverBackColor { get { return HeaderItemHoverBackColor; } }
		public Color BackgroundColor { get { return DataGridViewSelectedCellBackColor; } }
		#endregion

		#region Chart Points
		/// <summary>
		/// Builds a new dictionary on each read, so a caller that edits the returned map does not
		/// affect other callers or later reads.
		/// </summary>
		public Dictionary<int, Color> ChartPoints
		{
			get
			{
				// The switch has no default case, so an unhandled theme returns this dictionary
				// with no entries. Callers that index by key would then fail to find key 0.
				var result = new Dictionary<int, Color>();
				switch (theme)
				{
					// For each handled theme, keys 0 through 3 all end up with one and the same
					// Color constant. With Default, for example, the four entries are all
					// Color.Orange.
					case BELLARIAThemes.Default:
						result[0] = FormBase.StringToColor("Orange");
						result[0] = Color.Orange;
						result[1] = Color.Orange;
						result[2] = Color.Orange;
						result[3] = Color.Orange;
						break;
					case BELLARIAThemes.Gray:
						result[0] = FormBase.StringToColor("LightGray");
						result[0] = Color.LightGray;
						result[1] = Color.LightGray;
						result[2] = Color.LightGray;
						result[3] = Color.LightGray;
						break;
					case BELLARIAThemes.Green:
						result[0] = FormBase.StringToColor("LightGreen");
						result[0] = Color.LightGreen;
						result[1] = Color.LightGreen;
						result[2] = Color.LightGreen;
						result[3] = Color.LightGreen;
						break;
					case BELLARIAThemes.Blue:
						result[0] = FormBase.StringToColor("LightBlue");
						result[0] = Color.LightBlue;
						result[1] = Color.LightBlue;
						result[2] = Color.LightBlue;
						result[3] = Color.LightBlue;
						break;
				}

				return result;
			}
		}

		/// <summary>
		/// Ignores the theme entirely. It returns the same eleven colours under keys 0 through 10
		/// whatever theme is set.
		/// </summary>
		public Dictionary<int, Color> PieChartPoints
		{
			get
			{
				// The collection initializer assigns through the indexer, so a repeated key would
				// overwrite its earlier entry rather than throw. As written, each key appears
				// once.
				var result = new Dictionary<int, Color>
				{
					[0] = Color.Orange,
					[1] = Color.LightBlue,
					[2] = Color.LightGreen,
					[3] = Color.LightGray,
					[4] = Color.LightPink,
					[5] = Color.LightCoral,
					[6] = Color.LightCyan,
					[7] = Color.LightGoldenrodYellow,
					[8] = Color.LightSalmon,
					[9] = Color.LightSkyBlue,
					[10] = Color.LightSlateGray
				};
				// Returns a new instance on each read, so changes a caller makes to it are not
				// seen by anyone else.
				return result;
			}
		}

		#endregion
	}
}
