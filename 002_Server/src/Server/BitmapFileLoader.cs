/*
 * Decodes an image file into a WPF BitmapImage, optionally scaled to a decode width and/or height.
 * Each constructor zeroes both sizes, then sets the ones given and the path. The Bitmap property
 * returns an assigned image or else falls back to LoadBitmapFile, which reads the whole file into
 * memory and decodes from that stream.
 */
using DevExpress.Office.History;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Printing;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Server
{
	class BitmapFileLoader
	{
		public int DecodePixelWidth
		{
			set { _DecodePixelWidth = value; }
			get { return _DecodePixelWidth; }
		}
		private int _DecodePixelWidth;

		public int DecodePixelHeight
		{
			set { _DecodePixelHeight = value; }
			get { return _DecodePixelHeight; }
		}
		private int _DecodePixelHeight;

		public BitmapImage Bitmap
		{
			// While _Bitmap is null, each get reads and decodes the file again, since
			// LoadBitmapFile does not store its result.
			get { return _Bitmap ?? LoadBitmapFile(); }
			set { _Bitmap = value; }
		}
		private BitmapImage _Bitmap;

		
		public string FileName;


		public BitmapFileLoader(string strFile)
		{
			Reset();

			this.FileName = strFile;
		}


		public BitmapFileLoader(string strFile, int intDecodePixelWidth)
		{
			Reset();

			this.DecodePixelWidth = intDecodePixelWidth;

			this.FileName = strFile;
		}


		public BitmapFileLoader(string strFile, int intDecodePixelWidth, int intDecodePixelHeight)
		{
			Reset();

			this.DecodePixelWidth = intDecodePixelWidth;
			this.DecodePixelHeight = intDecodePixelHeight;

			this.FileName = strFile;
		}


		private void Reset()
		{
			this.DecodePixelWidth = 0;
			this.DecodePixelHeight = 0;
		}


		public BitmapImage LoadBitmapFile()
		{
			// The bytes are read up front, so the image holds a memory stream rather than the
			// file; a missing file throws here.
			MemoryStream msStream = new MemoryStream(File.ReadAllBytes(this.FileName));

			BitmapImage img = new BitmapImage();
			img.BeginInit();
			img.CacheOption = BitmapCacheOption.None;
			img.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;

			// Zero leaves that dimension to the decoder; setting only width, e.g. 200, lets WPF
			// scale height to keep the aspect ratio.
			if (this.DecodePixelWidth != 0) {
				img.DecodePixelWidth = this.DecodePixelWidth;
			}

			if (this.DecodePixelHeight != 0) {
				img.DecodePixelHeight = this.DecodePixelHeight;
			}

			img.StreamSource = msStream;
			img.Rotation = Rotation.Rotate0;
			img.EndInit();


			return img;
		}
	}
}
