/*
 * Draws the text of a RichTextBox onto a PictureBox or a Bitmap through the native EM_FORMATRANGE
 * message. FormatRange sends the character range and the target's size in twips, and returns the
 * index of the first character that did not fit. The two RTFto methods repeat it, one pixel taller
 * each time, until all the text fits, then release the control's cached formatting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using System.Drawing.Printing;
using Microsoft.Win32;

namespace PostcardMaker
{
	public struct STRUCT_CHARRANGE
	{
		public int cpMin;
		public int cpMax;
	}

	/// <summary>
	/// Mirrors the native FORMATRANGE layout, so the field order matters because the struct is
	/// marshalled field by field into unmanaged memory.
	/// </summary>
	public struct STRUCT_FORMATRANGE
	{
		public IntPtr hdc;
		public IntPtr hdcTarget;
		public STRUCT_RECT rc;
		public STRUCT_RECT rcPage;
		public STRUCT_CHARRANGE chrg;
	}

	public struct STRUCT_RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	public class RtfToPicture
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage")] private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
		private const int WM_USER = 0x0400;
		private const int EM_FORMATRANGE = WM_USER + 57;
		/// <summary>
		/// Index of the next character to render; it is shared by both rendering loops and reset to
		/// zero at the start of each.
		/// </summary>
		private int m_nFirstCharOnPage;

		public RtfToPicture()
		{
		}

		public int FormatRange(bool measureOnly, ref RichTextBox RTB, PictureBox pb, int charFrom, int charTo)
		{
			STRUCT_CHARRANGE rtfRange;
			rtfRange.cpMin = charFrom;
			rtfRange.cpMax = charTo;

			STRUCT_RECT rc;
			//I find using "HundredthInchToTwips" more accurate than using "thousandthInchToTwips"
			rc.top = HundredthInchToTwips(0);
			rc.bottom = HundredthInchToTwips(pb.Height);
			rc.left = HundredthInchToTwips(0);
			rc.right = HundredthInchToTwips(pb.Width);

			STRUCT_RECT rcPage;
			rcPage.top = HundredthInchToTwips(0);
			rcPage.bottom = HundredthInchToTwips(pb.Height);
			rcPage.left = HundredthInchToTwips(0);
			rcPage.right = HundredthInchToTwips(pb.Width);

			Graphics gphics = pb.CreateGraphics();

			IntPtr hdc = gphics.GetHdc();

			STRUCT_FORMATRANGE fmtRange;
			fmtRange.chrg = rtfRange;
			fmtRange.hdc = hdc;
			fmtRange.hdcTarget = hdc;
			fmtRange.rc = rc;
			fmtRange.rcPage = rcPage;

			// A non-zero wParam makes the control draw into hdc, while zero only measures how much
			// text would fit.
			int wParam = (measureOnly ? 0 : 1);

			IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));

			// Marshal the STRUCT_FORMATRANGE data to the lParam pointer. 
			Marshal.StructureToPtr(fmtRange, lParam, false);

			// The result is the index of the first character that did not fit in the rectangle.
			int res = SendMessage(RTB.Handle, EM_FORMATRANGE, wParam, lParam);

			//Free the block of memory allocated.
			Marshal.FreeCoTaskMem(lParam);

			//Release the device context handle obtained by a previous call.
			gphics.ReleaseHdc(hdc);

			//Dispose the graphics object.
			gphics.Dispose();

			return res;
		}

		public int FormatRange(bool measureOnly, ref RichTextBox RTB, ref Bitmap b, int charFrom, int charTo)
		{
			STRUCT_CHARRANGE rtfRange;
			rtfRange.cpMin = charFrom;
			rtfRange.cpMax = charTo;

			STRUCT_RECT rc;
			//I find using "HundredthInchToTwips" more accurate than using "thousandthInchToTwips"
			rc.top = HundredthInchToTwips(0);
			rc.bottom = HundredthInchToTwips(b.Height);
			rc.left = HundredthInchToTwips(0);
			rc.right = HundredthInchToTwips(b.Width);

			STRUCT_RECT rcPage;
			rcPage.top = HundredthInchToTwips(0);
			rcPage.bottom = HundredthInchToTwips(b.Height);
			rcPage.left = HundredthInchToTwips(0);
			rcPage.right = HundredthInchToTwips(b.Width);

			Graphics gphics = Graphics.FromImage(b);

			IntPtr hdc = gphics.GetHdc();

			STRUCT_FORMATRANGE fmtRange;
			fmtRange.chrg = rtfRange;
			fmtRange.hdc = hdc;
			fmtRange.hdcTarget = hdc;
			fmtRange.rc = rc;
			fmtRange.rcPage = rcPage;

			int wParam = (measureOnly ? 0 : 1);

			IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));

			// Marshal the STRUCT_FORMATRANGE data to the lParam pointer. 
			Marshal.StructureToPtr(fmtRange, lParam, false);

			int res = SendMessage(RTB.Handle, EM_FORMATRANGE, wParam, lParam);

			//Free the block of memory allocated.
			Marshal.FreeCoTaskMem(lParam);

			//Release the device context handle obtained by a previous call.
			gphics.ReleaseHdc(hdc);

			//Dispose the graphics object.
			gphics.Dispose();

			return res;
		}

		private int HundredthInchToTwips(int n)
		{
			// An inch is 1440 twips, so one hundredth is 14.4. Pixel sizes are passed in here as
			// hundredths, so a height of 200 becomes 2880 twips, with any fraction truncated.
			return (int)(n * 14.4);
		}

		public void FormatRangeDone(ref RichTextBox RTB)
		{
			// A null lParam tells the control to free the formatting data cached by the earlier
			// calls.
			IntPtr lParam = new IntPtr(0);
			SendMessage(RTB.Handle, EM_FORMATRANGE, 0, lParam);
		}

		public void RTFtoPictureBox(ref RichTextBox RTB, ref PictureBox PB)
		{
			m_nFirstCharOnPage = 0;
			do
			{
				m_nFirstCharOnPage = FormatRange(false, ref RTB, PB, m_nFirstCharOnPage, RTB.Text.Length);

				// If text was left over, the whole render restarts from the first character with
				// the box one pixel taller. For example, a box 100 pixels high is retried at 101,
				// and so on until the returned index equals the text length.
				if (m_nFirstCharOnPage != RTB.Text.Length)
				{
					PB.Height += 1;
					m_nFirstCharOnPage = 0;
				}
			}
			while (m_nFirstCharOnPage < RTB.Text.Length);

			FormatRangeDone(ref RTB);
		}

		public void RTFtoBitmap(ref RichTextBox RTB, ref Bitmap b)
		{
			Bitmap given = b;
			m_nFirstCharOnPage = 0;
			do
			{
				m_nFirstCharOnPage = FormatRange(false, ref RTB, ref b, m_nFirstCharOnPage, RTB.Text.Length);

				if (m_nFirstCharOnPage != RTB.Text.Length)
				{
					Bitmap old = b;
					// The bitmap is replaced rather than resized, so the caller's reference ends
					// up on a new blank bitmap one pixel taller, and the earlier drawn content is
					// not copied.
					b = new Bitmap(b.Width, b.Height + 1);
					// The caller's own bitmap is left to the caller; the ones made here are freed.
					if (old != given) old.Dispose();
					m_nFirstCharOnPage = 0;
				}
			}
			while (m_nFirstCharOnPage < RTB.Text.Length);

			FormatRangeDone(ref RTB);
		}
    }
}
