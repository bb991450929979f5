/*
 * Reads an image's pixel width and height from its header bytes, and makes tinted or overlaid
 * copies of bitmaps with System.Drawing. GetDimensions reads leading bytes until they match a
 * signature registered in the static constructor. It then hands the reader, positioned just past
 * that signature, to the matching format decoder. The big-endian helpers serve the decoders whose
 * header fields are big-endian. Each bitmap method returns a new bitmap that the caller must
 * dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DashboardServer.Web.Managers
{
	public static class ImageHelper
	{
		#region Properties

		/// <summary>
		/// Used both when throwing the format error and, by prefix, when recognising it in the path
		/// overload, since ArgumentException.Message can carry the parameter name after the text.
		/// </summary>
		private const string errorMessage = "Could not recognise image format.";

		/// <summary>
		/// Keys are only enumerated and compared by content through StartsWith, never looked up by
		/// key.
		/// </summary>
		private static Dictionary<byte[], Func<BinaryReader, Size>> imageFormatDecoders;

		#endregion

		static ImageHelper()
		{
			imageFormatDecoders = new Dictionary<byte[], Func<BinaryReader, Size>>()
				{
					{ new byte[]{ 0x42, 0x4D }, DecodeBitmap },
					{ new byte[]{ 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 }, DecodeGif },
					{ new byte[]{ 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }, DecodeGif },
					{ new byte[]{ 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, DecodePng },
					{ new byte[]{ 0xff, 0xd8 }, DecodeJfif },
				};
		}

		/// <summary>
		/// The using block closes the file on every path. A format failure is thrown again under
		/// the parameter name "path" with the original as inner exception, and other
		/// ArgumentExceptions propagate. Exceptions of other types, such as end of stream, are not
		/// caught.
		/// </summary>
		public static Size GetDimensions(string path)
		{
			using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(path)))
			{
				try
				{
					return GetDimensions(binaryReader);
				}
				catch (ArgumentException e)
				{
					if (e.Message.StartsWith(errorMessage))
					{
						throw new ArgumentException(errorMessage, "path", e);
					}
					else
					{
						throw e;
					}
				}
			}
		}

		public static Size GetDimensions(BinaryReader binaryReader)
		{
			// Length of the longest registered signature, 8 with the current table, which caps how
			// many bytes are read before giving up.
			int maxMagicBytesLength = imageFormatDecoders.Keys.OrderByDescending(x => x.Length).First().Length;

			byte[] magicBytes = new byte[maxMagicBytesLength];

			// Checks all signatures after each new byte, so the first signature fully read wins
			// and the reader sits just past it. Bytes not yet read are still zero; for example,
			// after one byte a two-byte key compares its second byte against 0.
			for (int i = 0; i < maxMagicBytesLength; i += 1)
			{
				magicBytes[i] = binaryReader.ReadByte();

				foreach (var kvPair in imageFormatDecoders)
				{
					if (StartsWith(magicBytes, kvPair.Key))
					{
						return kvPair.Value(binaryReader);
					}
				}
			}

			// No signature matched within the longest signature's length.
			throw new ArgumentException(errorMessage, "binaryReader");
		}

		/// <summary>
		/// Compares only the first thatBytes.Length bytes, so thisBytes must be at least that long;
		/// magicBytes always is, being sized to the longest key.
		/// </summary>
		private static bool StartsWith(this byte[] thisBytes, byte[] thatBytes)
		{
			for (int i = 0; i < thatBytes.Length; i += 1)
			{
				if (thisBytes[i] != thatBytes[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Stores bytes in reverse read order so that BitConverter on a little-endian host reads
		/// them as big-endian; for example, read bytes 0x01, 0x02 give 0x0102 = 258.
		/// </summary>
		private static short ReadBigEndianInt16(this BinaryReader binaryReader)
		{
			byte[] bytes = new byte[sizeof(short)];
			for (int i = 0; i < sizeof(short); i += 1)
			{
				bytes[sizeof(short) - 1 - i] = binaryReader.ReadByte();
			}
			return BitConverter.ToInt16(bytes, 0);
		}

		private static int ReadBigEndianInt32(this BinaryReader binaryReader)
		{
			byte[] bytes = new byte[sizeof(int)];
			for (int i = 0; i < sizeof(int); i += 1)
			{
				bytes[sizeof(int) - 1 - i] = binaryReader.ReadByte();
			}
			return BitConverter.ToInt32(bytes, 0);
		}

		/// <summary>
		/// Skips 16 bytes after the signature, then reads width and height as little-endian Int32
		/// values, which is BinaryReader's native order.
		/// </summary>
		private static Size DecodeBitmap(BinaryReader binaryReader)
		{
			binaryReader.ReadBytes(16);
			int width = binaryReader.ReadInt32();
			int height = binaryReader.ReadInt32();
			return new Size(width, height);
		}

		/// <summary>
		/// Width and height directly follow the signature as little-endian 16-bit values.
		/// </summary>
		private static Size DecodeGif(BinaryReader binaryReader)
		{
			int width = binaryReader.ReadInt16();
			int height = binaryReader.ReadInt16();
			return new Size(width, height);
		}

		/// <summary>
		/// Skips 8 bytes after the signature, then reads width and height as big-endian Int32
		/// values.
		/// </summary>
		private static Size DecodePng(BinaryReader binaryReader)
		{
			binaryReader.ReadBytes(8);
			int width = binaryReader.ReadBigEndianInt32();
			int height = binaryReader.ReadBigEndianInt32();
			return new Size(width, height);
		}

		/// <summary>
		/// Walks segments while each starts with 0xff. It returns from the segment whose marker is
		/// 0xc0 and skips every other segment using its length.
		/// </summary>
		private static Size DecodeJfif(BinaryReader binaryReader)
		{
			while (binaryReader.ReadByte() == 0xff)
			{
				byte marker = binaryReader.ReadByte();
				short chunkLength = binaryReader.ReadBigEndianInt16();

				if (marker == 0xc0)
				{
					// One byte precedes the size, and height comes before width.
					binaryReader.ReadByte();

					int height = binaryReader.ReadBigEndianInt16();
					int width = binaryReader.ReadBigEndianInt16();
					return new Size(width, height);
				}

				// The length counts its own two bytes, which are already read, so chunkLength - 2
				// bytes remain; for example, a length of 16 skips 14.
				binaryReader.ReadBytes(chunkLength - 2);
			}

			// A byte other than 0xff where a segment should start ends the walk without a size.
			throw new ArgumentException(errorMessage);
		}

		/// <summary>
		/// Each output R, G and B equals .3R + .59G + .11B of the source, and alpha is unchanged;
		/// for example, pure red (255,0,0) becomes about (76,76,76).
		/// </summary>
		public static Bitmap MakeGrayscale(Bitmap original)
		{
			//create a blank bitmap the same size as original
			Bitmap newBitmap = new Bitmap(original.Width, original.Height);

			//get a graphics object from the new image
			Graphics g = Graphics.FromImage(newBitmap);

			//create the grayscale ColorMatrix
			ColorMatrix colorMatrix = new ColorMatrix(
			   new float[][]
			  {
				   new float[] {.3f, .3f, .3f, 0, 0},
				   new float[] {.59f, .59f, .59f, 0, 0},
				   new float[] {.11f, .11f, .11f, 0, 0},
				   new float[] {     0,      0,      0, 1, 0},
				   new float[] {     0,      0,      0, 0, 1}
			  });

			//create some image attributes
			ImageAttributes attributes = new ImageAttributes();

			//set the color matrix attribute
			attributes.SetColorMatrix(colorMatrix);

			//draw the original image on the new image
			//using the grayscale color matrix
			g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
										 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

			//dispose the Graphics object and the attributes
			g.Dispose();
			attributes.Dispose();
			// The caller owns and must dispose the returned bitmap; original is left as it was.
			return newBitmap;
		}

		/// <summary>
		/// Copies original and draws warningBitmap, scaled to fit within five sixths of the copy's
		/// size, into its bottom-right corner. Only the temporary resized copy is disposed; both
		/// inputs stay with the caller.
		/// </summary>
		public static Bitmap OverlayBitmaps(Bitmap original, Bitmap warningBitmap)
		{
			var newBitmap = new Bitmap(original);
			var g = Graphics.FromImage(newBitmap);
			g.SmoothingMode = SmoothingMode.HighQuality;
			Bitmap resizedWarning = ResizeImage(warningBitmap, original.Width, original.Height);
			// Subtracting the resized size from the canvas size aligns the overlay's right and
			// bottom edges with the canvas edges.
			g.DrawImage(resizedWarning, new Point(original.Width - resizedWarning.Width, original.Height - resizedWarning.Height));
			g.Dispose();
			resizedWarning.Dispose();
			return newBitmap;
		}

		/// <summary>
		/// Scales by the smaller of the two fit ratios, keeping the aspect ratio, and can enlarge
		/// as well as shrink. The 5/6 step is integer division before the cast: a canvas of 100x60
		/// and an image of 50x50 give 83/50 = 1.66 and 50/50 = 1.0, so the result stays 50x50.
		/// </summary>
		static Bitmap ResizeImage(Bitmap original, int canvasWidth, int canvasHeight)
		{
			var possibleWidthRatio = (double)(canvasWidth * 5 / 6) / original.Width;
			var possibleHeightRatio = (double)(canvasHeight * 5 / 6) / original.Height;
			var RatioToMinify = Math.Min(possibleWidthRatio, possibleHeightRatio);
			var newHeight = Convert.ToInt32(original.Height * RatioToMinify);
			var newWidth = Convert.ToInt32(original.Width * RatioToMinify);
			// Cleared to transparent so that any area left unpainted does not cover the image it
			// is drawn onto.
			var finalBitmap = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppPArgb);
			var graphics = Graphics.FromImage(finalBitmap);
			//set the resize quality modes to high quality
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.Clear(Color.Transparent);

			//draw the image into the target bitmap
			graphics.DrawImage(original, 0, 0, newWidth, newHeight);
			graphics.Dispose();

			return finalBitmap;
		}

		/// <summary>
		/// Keeps each channel and adds full intensity to red through the translation row, so red
		/// saturates; for example, (10,20,30) becomes (255,20,30), with alpha unchanged.
		/// </summary>
		public static Bitmap MakeRedscale(Bitmap original)
		{
			//create a blank bitmap the same size as original
			Bitmap newBitmap = new Bitmap(original.Width, original.Height);

			//get a graphics object from the new image
			Graphics g = Graphics.FromImage(newBitmap);

			//create the ColorMatrix
			ColorMatrix colorMatrix = new ColorMatrix(
			   new float[][]
			  {
					new float[] {1, 0, 0, 0, 0},
					new float[] {0, 1, 0, 0, 0},
					new float[] {0, 0, 1, 0, 0},
					new float[] {0, 0, 0, 1, 0},
					new float[] {1, 0, 0, 0, 1},
			  });

			//create some image attributes
			ImageAttributes attributes = new ImageAttributes();

			//set the color matrix attribute
			attributes.SetColorMatrix(colorMatrix);

			//draw the original image on the new image
			//using the color matrix
			g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
										 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

			//dispose the Graphics object and the attributes
			g.Dispose();
			attributes.Dispose();
			return newBitmap;
		}
	}
}
