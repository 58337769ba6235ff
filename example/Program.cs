/*
 * Makes a headless OpenGL context current, reads a camera count and sets a 60-degree, 4:3
 * perspective through Module. For each camera it wraps the work in glislBeginDrawDUMMY and
 * glislEndDrawDUMMY: it resets the GL projection matrix, lets Module apply that camera's frustum,
 * and prints the frustum, the view offset and the resulting matrix. The context comes first
 * because the GL calls inside the loop act on whichever context is current.
 */
using System;
using System.Runtime.InteropServices;

Gl.MakeCurrent();
unsafe
{
	int views = 0;
	// Scratch buffers reused for every camera; their sizes match the six frustum outputs, the
	// three offset outputs and the 16 matrix entries.
	double* frustum = stackalloc double[6];
	double* offset = stackalloc double[3];
	double* matrix = stackalloc double[16];
	// If the call leaves views at 0, the loop below runs for no camera.
	Module.glislGetIntegervDUMMY(null, 10000, &views);
	Module.glisluPerspectiveDUMMY(null, 60.0, 4.0 / 3.0, 1.0, 100.0);
	for (int camera = 0; camera < views; camera++)
	{
		Module.glislBeginDrawDUMMY(null, camera, 0);
		Gl.glMatrixMode(Gl.GL_PROJECTION);
		// Starting from identity keeps each camera's printed matrix free of what earlier cameras
		// applied.
		Gl.glLoadIdentity();
		Module.glislSetFrustumDUMMY(null, camera);
		Module.glislGetFrustumDUMMY(null, camera, frustum, frustum + 1, frustum + 2, frustum + 3, frustum + 4, frustum + 5);
		Module.glisluGetViewOffsetDUMMY(null, camera, offset, offset + 1, offset + 2);
		Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, matrix);
		Console.WriteLine($"camera {camera} frustum (left right bottom top near far): {Row(frustum, 6)}");
		Console.WriteLine($"view offset: {Row(offset, 3)}");
		Console.WriteLine($"projection matrix, column-major: {Row(matrix, 16)}");
		Module.glislEndDrawDUMMY(null);
	}
	Module.glislFinishDUMMY(null);
}

static unsafe string Row(double* values, int count)
{
	// Prints at most six decimals and drops trailing zeros, so 0.5 gives "0.5", 1.0 gives "1" and
	// 1/3 gives "0.333333".
	return string.Join(" ", Array.ConvertAll(new ReadOnlySpan<double>(values, count).ToArray(), value => value.ToString("0.######")));
}

// The EGL and OpenGL calls of a renderer around the glisl driver (Mesa).
public static unsafe class Gl
{
	public const int GL_PROJECTION = 0x1701;
	public const int GL_PROJECTION_MATRIX = 0x0BA7;

	[DllImport("libEGL.so.1")]
	static extern IntPtr eglGetPlatformDisplay(int platform, IntPtr nativeDisplay, IntPtr attributes);

	[DllImport("libEGL.so.1")]
	static extern bool eglInitialize(IntPtr display, int* major, int* minor);

	[DllImport("libEGL.so.1")]
	static extern bool eglBindAPI(int api);

	[DllImport("libEGL.so.1")]
	static extern IntPtr eglCreateContext(IntPtr display, IntPtr config, IntPtr shareContext, IntPtr attributes);

	[DllImport("libEGL.so.1")]
	static extern bool eglMakeCurrent(IntPtr display, IntPtr draw, IntPtr read, IntPtr context);

	[DllImport("libGL.so.1")]
	public static extern void glMatrixMode(int mode);

	[DllImport("libGL.so.1")]
	public static extern void glLoadIdentity();

	[DllImport("libGL.so.1")]
	public static extern void glGetDoublev(int name, double* data);

	// Makes an OpenGL context current on this thread, headless: Mesa's surfaceless platform, no surfaces.
	public static void MakeCurrent()
	{
		IntPtr display = eglGetPlatformDisplay(0x31DD, IntPtr.Zero, IntPtr.Zero);
		eglInitialize(display, null, null);
		eglBindAPI(0x30A2);
		eglMakeCurrent(display, IntPtr.Zero, IntPtr.Zero, eglCreateContext(display, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
	}
}
