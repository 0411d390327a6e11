using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace DorvaNo.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class ImageResources
	{
		internal static Bitmap LogoImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static ResourceManager ResourceMan;
		internal static CultureInfo ResourceCulture;
		internal static Bitmap BannerImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap SplashImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap ButtonImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap IconImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap HeaderImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap FooterImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap BackgroundImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		internal static Bitmap OverlayImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
