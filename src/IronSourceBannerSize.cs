/*
 * Banner size codes numbered from one; the tablet size is marked obsolete.
 */
using System;

public enum IronSourceBannerSize
{
	BANNER = 1,
	LARGE_BANNER,
	RECTANGLE_BANNER,
	[Obsolete]
	TABLET_BANNER,
	SMART_BANNER
}
