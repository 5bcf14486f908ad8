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

            System.Windows.Media.Animation.Rotation3DAnimation raTurnAway = new System.Windows.Media.Animation.Rotation3DAnimation();
            raTurnAway.Duration = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);
            raTurnAway.DecelerationRatio = 1;

            if (intEnlargeMode == 4)
            {
                raTurnAway.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, 1, 0), 0);
                raTurnAway.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, 1, 0), 90);
            }

            if (intEnlargeMode == 5)
            {
                raTurnAway.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 0);
                raTurnAway.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), 90);
            }
            raTurnAway.BeginTime = TimeSpan.FromMilliseconds(0);

            System.Windows.Media.Animation.Rotation3DAnimation raTurnBack = new System.Windows.Media.Animation.Rotation3DAnimation();
            raTurnBack.Duration = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);
            raTurnBack.DecelerationRatio = 1;
            if (intEnlargeMode == 4)
            {
                raTurnBack.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, -1, 0), -90);
                raTurnBack.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(0, -1, 0), 0);
            }
            if (intEnlargeMode == 5)
            {
                raTurnBack.From = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(-1, 0, 0), -90);
                raTurnBack.To = new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(-1, 0, 0), 0);
            }
            raTurnBack.BeginTime = TimeSpan.FromMilliseconds(this.AnimationDuration / 2);

            sb.Children.Add(raTurnAway);
            sb.Children.Add(raTurnBack);

            System.Windows.Media.Animation.Storyboard.SetTarget(raTurnAway, v2dPlane);
            System.Windows.Media.Animation.Storyboard.SetTarget(raTurnBack, v2dPlane);
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(raTurnAway, new PropertyPath("(0).(1)[1].(2)", System.Windows.Media.Media3D.Visual3D.TransformProperty, System.Windows.Media.Media3D.Transform3DGroup.ChildrenProperty, System.Windows.Media.Media3D.RotateTransform3D.RotationProperty));
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(raTurnBack, new PropertyPath("(0).(1)[1].(2)", System.Windows.Media.Media3D.Visual3D.TransformProperty, System.Windows.Media.Media3D.Transform3DGroup.ChildrenProperty, System.Windows.Media.Media3D.RotateTransform3D.RotationProperty));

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

            double dblScale = imgPicture.Source.Height / imgPicture.Source.Width;
            // Define the Geometry
            System.Windows.Media.Media3D.MeshGeometry3D _PlaneGeometry = new System.Windows.Media.Media3D.MeshGeometry3D();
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
