using System.Windows;
using System.Windows.Media.Animation;

namespace Server
{
	/// <summary>
	/// One picture on the rotating ellipse: its Image control, place, file, step and the two moves.
	/// </summary>
	public class EllipsePicture
	{
		public string ImageControlName;
		public Point Position;
		public string ImageFile;
		public int Step;
		public DoubleAnimation daX;
		public DoubleAnimation daY;
	}

	/// <summary>
	/// The kind of sign-in picture: the ink signature or the photo (ShowSceneData.PictureType).
	/// </summary>
	public enum PictureType
	{
		Ink = 0,
		Picture = 1
	}
}
