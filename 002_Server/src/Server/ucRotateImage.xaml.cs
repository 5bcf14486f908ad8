using System;
using System.Windows;

namespace Server
{
    public partial class ucRotateImage : System.Windows.Controls.UserControl
    {
        private System.Windows.Media.ImageSource _Source;

        public System.Windows.Media.ImageSource Source
        {
            get { return _Source; }
            set
            {
                _Source = value;
                imgPicture.Source = value;
            }
        }

        private int _AnimationDuration = 0;

        public int AnimationDuration
        {
            get { return _AnimationDuration; }
            set { _AnimationDuration = value; }
        }

        public ucRotateImage()
        {
            InitializeComponent();
        }

        public void BeginAnimation(int intEnlargeMode)
        {
            System.Windows.Media.Animation.Storyboard sb = new System.Windows.Media.Animation.Storyboard();

            System.Windows.Media.Animation.Rotation3DAnimation ra1 = new System.Windows.Media.Animation.Rotation3DAnimation();
            ra1.Duration = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);
            ra1.DecelerationRatio = 1;

            if (intEnlargeMode == 4)
            {
                ra1.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, 1, 0), 0);
                ra1.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, 1, 0), 90);
            }

            if (intEnlargeMode == 5)
            {
                ra1.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 0);
                ra1.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 90);
            }
            ra1.BeginTime = TimeSpan.FromMilliseconds(0);

            System.Windows.Media.Animation.Rotation3DAnimation ra2 = new System.Windows.Media.Animation.Rotation3DAnimation();
            ra2.Duration = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);
            ra2.DecelerationRatio = 1;
            if (intEnlargeMode == 4)
            {
                ra2.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, -1, 0), -90);
                ra2.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, -1, 0), 0);
            }
            if (intEnlargeMode == 5)
            {
                ra2.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(-1, 0, 0), -90);
                ra2.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(-1, 0, 0), 0);
            }
            ra2.BeginTime = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);

            sb.Children.Add(ra1);
            sb.Children.Add(ra2);

            System.Windows.Media.Animation.Storyboard.SetTarget(ra1, v2dPlane);
            System.Windows.Media.Animation.Storyboard.SetTarget(ra2, v2dPlane);
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(ra1, new PropertyPath("(0).(1)[1].(2)", System.Windows.Media.Media3D.Visual3D.TransformProperty, System.Windows.Media.Media3D.Transform3DGroup.ChildrenProperty, System.Windows.Media.Media3D.RotateTransform3D.RotationProperty));
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(ra2, new PropertyPath("(0).(1)[1].(2)", System.Windows.Media.Media3D.Visual3D.TransformProperty, System.Windows.Media.Media3D.Transform3DGroup.ChildrenProperty, System.Windows.Media.Media3D.RotateTransform3D.RotationProperty));

            sb.Freeze();
            sb.Begin(imgPicture);
        }

        private void ucRotateImage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            imgPicture.Width = this.Width;
            imgPicture.Height = this.Height;

            if (imgPicture.Source == null)
            {
                return;
            }

            double dblScale;
            dblScale = imgPicture.Source.Height / imgPicture.Source.Width;
            // Define the Geometry
            System.Windows.Media.Media3D.MeshGeometry3D _PlaneGeometry;
            _PlaneGeometry = new System.Windows.Media.Media3D.MeshGeometry3D();
            _PlaneGeometry.Positions.Add(new System.Windows.Media.Media3D.Point3D(-1, dblScale, 0));
            _PlaneGeometry.Positions.Add(new System.Windows.Media.Media3D.Point3D(-1, -dblScale, 0));
            _PlaneGeometry.Positions.Add(new System.Windows.Media.Media3D.Point3D(1, -dblScale, 0));
            _PlaneGeometry.Positions.Add(new System.Windows.Media.Media3D.Point3D(1, dblScale, 0));
            _PlaneGeometry.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            _PlaneGeometry.TextureCoordinates.Add(new System.Windows.Point(0, 1));
            _PlaneGeometry.TextureCoordinates.Add(new System.Windows.Point(1, 1));
            _PlaneGeometry.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            _PlaneGeometry.TriangleIndices.Add(0);
            _PlaneGeometry.TriangleIndices.Add(1);
            _PlaneGeometry.TriangleIndices.Add(2);
            _PlaneGeometry.TriangleIndices.Add(0);
            _PlaneGeometry.TriangleIndices.Add(2);
            _PlaneGeometry.TriangleIndices.Add(3);
            v2dPlane.Geometry = _PlaneGeometry;
        }
    }
}
