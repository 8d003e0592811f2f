/*
 * Helpers that dispose a resource held by the caller and set the caller's variable to null through
 * ref, swallowing any exception thrown during disposal. Null or zero inputs are skipped, so
 * calling a helper again on a cleared variable does nothing. ReleaseBitmap and ReleaseGraphics
 * null the reference even when Dispose throws; the other disposers leave it set in that case.
 * ReleaseBassResources handles audio handles from the GameEx.Bass wrapper instead of IDisposable
 * objects.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

[StandardModule]
internal class ResourceReleaser
{

	public static void ReleaseBitmap(ref System.Drawing.Bitmap bitmap)
	{
		if (bitmap != null) {
			try {
				bitmap.Dispose();
				bitmap = null;
			} catch (System.Exception) {
				bitmap = null;
			}
		}
	}

	public static void ReleaseGraphics(ref System.Drawing.Graphics graphics)
	{
		if (graphics != null) {
			try {
				graphics.Dispose();
				graphics = null;
			} catch (System.Exception) {
				graphics = null;
			}
		}
	}

	public static void ReleaseImage(ref System.Drawing.Image image)
	{
		if (image != null) {
			try {
				image.Dispose();
				image = null;
			} catch (System.Exception) {
			}
		}
	}

	/// <summary>
	/// The channel is stopped before it is freed, and each call has its own try, so a failed stop
	/// still lets the free run.
	/// </summary>
	public static void ReleaseBassResources(ref int sample, int stream)
	{
		if (stream != 0) {
			try {
				GameEx.Bass.BASS_ChannelStop(stream);
			} catch (System.Exception) {
			}
			try {
				GameEx.Bass.BASS_StreamFree(stream);
			} catch (System.Exception) {
			}
			// The stream parameter is passed by value, so this reset changes only the local copy;
			// sample is the only handle cleared for the caller.
			stream = 0;
		}
		// The sample goes through the same stop-then-free sequence, and is zeroed through ref
		// afterward.
		if (sample != 0) {
			try {
				GameEx.Bass.BASS_SampleStop(sample);
			} catch (System.Exception) {
			}
			try {
				GameEx.Bass.BASS_SampleFree(sample);
			} catch (System.Exception) {
			}
			sample = 0;
		}
	}

	public static void ReleaseTextWriter(ref System.IO.TextWriter writer)
	{
		if (writer != null) {
			try {
				writer.Dispose();
				writer = null;
			} catch (System.Exception) {
			}
		}
	}

	public static void ReleaseStreamWriter(ref System.IO.StreamWriter writer)
	{
		if (writer != null) {
			try {
				writer.Dispose();
				writer = null;
			} catch (System.Exception) {
			}
		}
	}

	public static void ReleaseStreamReader(ref System.IO.StreamReader reader)
	{
		if (reader != null) {
			try {
				reader.Dispose();
				reader = null;
			} catch (System.Exception) {
			}
		}
	}

	public static void ReleaseDataTable(ref System.Data.DataTable table)
	{
		if (table != null) {
			try {
				table.Dispose();
				table = null;
			} catch (System.Exception) {
			}
		}
	}
}
