using System.Diagnostics.CodeAnalysis;

namespace AudienceNetwork
{
	/// <summary>
	/// Ad sizes that are possible to use.
	/// </summary>
	public enum AdSize
	{
		BANNER_HEIGHT_50 = 0,

		BANNER_HEIGHT_90 = 1,

		RECTANGLE_HEIGHT_250 = 2,
	}
}
