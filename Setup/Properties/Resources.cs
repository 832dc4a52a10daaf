using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using ResourceStrings;

namespace Setup.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager result = new ResourceManager("Setup.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = result;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap alrstartup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30290), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap apm_logo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30314), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap apmstartup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30334), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap edit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30358), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap gina
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30370), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap help
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30382), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap infomation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30394), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap service
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30418), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap wait
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30436), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap warning
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30448), resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap webcomponent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = GetResourceObject(GetResourceManager(), StringLookup.GetString(30466), resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return ResourceManager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object P_0, object P_1, object P_2)
		{
			return ((ResourceManager)P_0).GetObject((string)P_1, (CultureInfo)P_2);
		}
	}
}
