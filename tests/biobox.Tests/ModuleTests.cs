/*
 * Drives Module's static calls with xUnit. Two helpers turn the pointer-out calls into plain
 * values. The facts check integer queries, frustum settings read back, the projection matrix a
 * full setup-to-finish frame leaves in GL, and the view offset. Each fact that reads the frustum
 * sets it within the same fact first, so none depends on what another left behind.
 */
using System;
using System.Linq;
using Xunit;

// One class: Module's state is static.
public unsafe class ModuleTests
{
	static int Query(int datatype)
	{
		// Seeded with 7 so a query the call does not answer reads back as 7.
		int value = 7;
		Module.glislGetIntegervDUMMY(null, datatype, &value);
		return value;
	}

	static double[] Frustum(int camera)
	{
		double* f = stackalloc double[6];
		Module.glislGetFrustumDUMMY(null, camera, f, f + 1, f + 2, f + 3, f + 4, f + 5);
		return new ReadOnlySpan<double>(f, 6).ToArray();
	}

	[Fact]
	public void GetIntegervAnswersTheDisplayQueriesAndLeavesOthers()
	{
		Assert.Equal(0, Query(1));
		Assert.Equal(1, Query(10000));
		Assert.Equal(1, Query(10001));
		Assert.Equal(7, Query(2));
	}

	[Fact]
	public void PerspectiveStoresASymmetricFrustum()
	{
		Module.glisluPerspectiveDUMMY(null, 90.0, 2.0, 1.0, 10.0);
		// tan(45°) times near 1 gives top 1, and times aspect 2 gives right 2; rounding to 12
		// places absorbs tan's floating-point error.
		Assert.Equal(new[] { -2.0, 2.0, -1.0, 1.0, 1.0, 10.0 }, Frustum(3).Select(v => Math.Round(v, 12)));
	}

	[Fact]
	public void CenterFrustumAndNearFarAreReadBack()
	{
		Module.glislSetCenterFrustumDUMMY(null, -1.0, 3.0, -2.0, 4.0);
		Module.glislSetNearFarDUMMY(null, 0.5, 50.0);
		Assert.Equal(new[] { -1.0, 3.0, -2.0, 4.0, 0.5, 50.0 }, Frustum(1));
	}

	[Fact]
	public void SetFrustumMultipliesTheGlMatrixByGlFrustumInAFrame()
	{
		double* m = stackalloc double[16];
		Gl.MakeCurrent();
		Module.glislSetupDUMMY(null);
		Module.glislSetDisplaySizeDUMMY(null, 640, 480);
		Module.glislSetDisplayOriginDUMMY(null, 0, 0);
		Module.glislEnableDUMMY(null, 1);
		Module.glislDisableDUMMY(null, 1);
		Module.glislSetFocalDistanceDUMMY(null, 5.0);
		Module.glislSetInterCameraDistanceDUMMY(null, 0.1);
		Module.glisluLookAtDUMMY(null, 0.0, 0.0, 5.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0);
		Module.glislSetCenterFrustumDUMMY(null, -1.0, 3.0, -3.0, 5.0);
		Module.glislSetNearFarDUMMY(null, 2.0, 6.0);
		Module.glislBeginDrawDUMMY(null, 0, 0);
		Gl.glMatrixMode(Gl.GL_PROJECTION);
		Gl.glLoadIdentity();
		// With l=-1, r=3, b=-3, t=5, n=2, f=6 the terms are 4/4=1, 4/8=0.5, 2/4=0.5, 2/8=0.25,
		// -8/4=-2 and -24/4=-6.
		Module.glislSetFrustumDUMMY(null, 0);
		Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, m);
		Module.glislEndDrawDUMMY(null);
		Module.glislFinishDUMMY(null);
		// glFrustum, column-major: 2n/(r-l), 2n/(t-b), (r+l)/(r-l), (t+b)/(t-b), -(f+n)/(f-n), -1, -2fn/(f-n)
		Assert.Equal(new[] { 1.0, 0, 0, 0, 0, 0.5, 0, 0, 0.5, 0.25, -2.0, -1.0, 0, 0, -6.0, 0 }, new ReadOnlySpan<double>(m, 16).ToArray());
	}

	[Fact]
	public void ViewOffsetIsZeroForEveryCamera()
	{
		// Starting at 1 shows that the call wrote all three.
		double x = 1.0, y = 1.0, z = 1.0;
		Module.glisluGetViewOffsetDUMMY(null, 2, &x, &y, &z);
		Assert.Equal(new[] { 0.0, 0.0, 0.0 }, new[] { x, y, z });
	}
}
