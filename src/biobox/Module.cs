/*
 * Most of these glisl and glislu entry points do nothing, but the frustum calls share static
 * fields. glislSetNearFar, glislSetCenterFrustum and glisluPerspective write those fields,
 * glislGetFrustum reads them back, and glislSetFrustum hands them to glFrustum from libGL.
 * glislGetIntegerv answers three fixed query codes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	public unsafe static void glislFinishDUMMY(void* context)
	{
	}

	public unsafe static void glislSetDisplaySizeDUMMY(void* context, int x, int y)
	{
	}

	public unsafe static void glislSetDisplayOriginDUMMY(void* context, int x, int y)
	{
	}

	public unsafe static void glislEnableDUMMY(void* context, int cfg)
	{
	}

	public unsafe static void glislDisableDUMMY(void* context, int cfg)
	{
	}

	/// <summary>
	/// Writes 0 for code 1 and 1 for codes 10000 and 10001. Any other code returns without writing,
	/// so the caller's variable keeps whatever it held before.
	/// </summary>
	public unsafe static void glislGetIntegervDUMMY(void* context, int datatype, int* integerdata)
	{
		if (datatype != 1)
		{
			if (datatype != 10000)
			{
				if (datatype != 10001)
				{
					return;
				}
				*integerdata = 1;
			}
			else
			{
				*integerdata = 1;
				return;
			}
		}
		else
		{
			*integerdata = 0;
			return;
		}
	}

	public unsafe static void glislSetupDUMMY(void* context)
	{
	}

	public unsafe static void glislBeginDrawDUMMY(void* context, int nCamera, int subPixelID)
	{
	}

	public unsafe static void glislEndDrawDUMMY(void* context)
	{

	}

	public unsafe static void glislSetFocalDistanceDUMMY(void* context, double focalDistance)
	{
	}

	public unsafe static void glislSetInterCameraDistanceDUMMY(void* context, double interCameraDistance)
	{
	}

	public unsafe static void glislSetNearFarDUMMY(void* context, double znear, double zfar)
	{
		Module.frustumNear = znear;
		Module.frustumFar = zfar;
	}

	public unsafe static void glislSetCenterFrustumDUMMY(void* context, double left, double right, double bottom, double top)
	{
		Module.frustumLeft = left;
		Module.frustumRight = right;
		Module.frustumBottom = bottom;
		Module.frustumTop = top;
	}

	/// <summary>
	/// currentCamera is ignored, so every camera reads back the same stored frustum.
	/// </summary>
	public unsafe static void glislGetFrustumDUMMY(void* context, int currentCamera, double* left, double* right, double* bottom, double* top, double* znear, double* zfar)
	{
		*left = Module.frustumLeft;
		*right = Module.frustumRight;
		*bottom = Module.frustumBottom;
		*top = Module.frustumTop;
		*znear = Module.frustumNear;
		*zfar = Module.frustumFar;
	}

	/// <summary>
	/// Uses whatever the last frustum setters stored, so one of them should run first.
	/// currentCamera is ignored.
	/// </summary>
	public unsafe static void glislSetFrustumDUMMY(void* context, int currentCamera)
	{
		Module.glFrustum(Module.frustumLeft, Module.frustumRight, Module.frustumBottom, Module.frustumTop, Module.frustumNear, Module.frustumFar);
	}

	public unsafe static void glisluPerspectiveDUMMY(void* context, double fov, double aspect, double znear, double zfar)
	{
		// fov is in degrees and is converted to radians before halving. For example, fov 90, znear
		// 1 and aspect 2 give top 1 (tan 45° = 1), bottom -1, left -2 and right 2: a frustum
		// symmetric about the view axis.
		Module.frustumTop = znear * Module.tan(fov * 0.017453292519944444 / 2.0);
		Module.frustumBottom = -Module.frustumTop;
		Module.frustumLeft = Module.frustumBottom * aspect;
		Module.frustumRight = -Module.frustumLeft;
		Module.frustumNear = znear;
		Module.frustumFar = zfar;
	}

	public unsafe static void glisluLookAtDUMMY(void* context, double eX, double eY, double eZ, double cX, double cY, double cZ, double uX, double uY, double uZ)
	{

	}

	/// <summary>
	/// Every camera gets a zero offset, so no view is shifted from the eye.
	/// </summary>
	public unsafe static void glisluGetViewOffsetDUMMY(void* context, int nCamera, double* eX, double* eY, double* eZ)
	{

		*eZ = 0.0;
		*eY = 0.0;
		*eX = 0.0;
	}

	/// <summary>
	/// glFrustum multiplies the current OpenGL matrix rather than replacing it, so repeated calls
	/// compound unless the matrix is reset between them.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libGL.so.1")]
	public static extern void glFrustum(double left, double right, double bottom, double top, double znear, double zfar);

	/// <summary>
	/// The C library tan expects its angle in radians.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libm.so.6")]
	public static extern double tan(double angle);

	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* LoadLibraryA(sbyte* p0);

	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();
}
