using System.Collections.Generic;
using System.Windows.Media;

namespace Server
{
	/// <summary>
	/// A cyclic play list of picture files for the show's slide show.
	/// </summary>
	public class PhotoSlideShow
	{
		public List<string> ImageFiles = new List<string>();

		private int mintIndex = 0;

		public void MoveFirst()
		{
			mintIndex = 0;
		}

		public void MoveNext()
		{
			mintIndex++;
			if (mintIndex >= ImageFiles.Count)
			{
				mintIndex = 0;
			}
		}

		public ImageSource CurrentPhoto
		{
			get { return GetPhoto(0); }
		}

		public ImageSource PreviousPhoto
		{
			get { return GetPhoto(-1); }
		}

		public ImageSource NextPhoto
		{
			get { return GetPhoto(1); }
		}

		private ImageSource GetPhoto(int intOffset)
		{
			if (ImageFiles == null || ImageFiles.Count == 0)
			{
				return null;
			}
			int intCount = ImageFiles.Count;
			return App.LoadImage(ImageFiles[((mintIndex + intOffset) % intCount + intCount) % intCount]);
		}
	}
}
