using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DorvaNo.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class ImageResources
	{
		internal static Bitmap LogoImage
		{
			get;
		}
		internal static ResourceManager ResourceMan;
		internal static CultureInfo ResourceCulture;
		internal static Bitmap BannerImage
		{
			get;
		}
		internal static Bitmap SplashImage
		{
			get;
		}
		internal static Bitmap ButtonImage
		{
			get;
		}
		internal static Bitmap IconImage
		{
			get;
		}
		internal static Bitmap HeaderImage
		{
			get;
		}
		internal static Bitmap FooterImage
		{
			get;
		}
		internal static Bitmap BackgroundImage
		{
			get;
		}
		internal static Bitmap OverlayImage
		{
			get;
		}
	}
}
