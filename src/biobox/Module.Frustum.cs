internal partial class Module
{
	/// <summary>
	/// Static, so one frustum is shared by every caller and outlives each call.
	/// </summary>
	internal static double frustumLeft;
	internal static double frustumRight;
	internal static double frustumBottom;
	internal static double frustumTop;
	internal static double frustumNear;
	internal static double frustumFar;
}
