// Stand-in for the TransitionEffects shader library (picture transitions drawn by pixel shaders; a renderer that is not
// here): the effect classes the Server's show uses, with the properties and constructors it sets, as ShaderEffect
// subclasses. None of the library's shaders is here: every effect draws with one pass-through pixel shader (ps_2_0:
// texld r0, t0, s0; mov oC0, r0), since WPF refuses to render a ShaderEffect whose PixelShader is unset. The new picture
// thus shows at once; Progress, OldImage and the settings are kept, and the constructor arguments have no shader to go to.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace TransitionEffects
{
    public abstract class TransitionEffect : ShaderEffect
    {
        static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(TransitionEffect), 0);
        static readonly PixelShader PassThrough = CreatePassThrough();
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(TransitionEffect));
        public static readonly DependencyProperty OldImageProperty = DependencyProperty.Register("OldImage", typeof(Brush), typeof(TransitionEffect));

        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public Brush OldImage
        {
            get { return (Brush)GetValue(OldImageProperty); }
            set { SetValue(OldImageProperty, value); }
        }

        protected TransitionEffect()
        {
            PixelShader = PassThrough;
            UpdateShaderValue(InputProperty);
        }

        static PixelShader CreatePassThrough()
        {
            uint[] tokens =
            {
                0xFFFF0200,                                     // ps_2_0
                0x0200001F, 0x80000000, 0xB0030000,             // dcl t0.xy
                0x0200001F, 0x90000000, 0xA00F0800,             // dcl_2d s0
                0x03000042, 0x800F0000, 0xB0E40000, 0xA0E40800, // texld r0, t0, s0
                0x02000001, 0x800F0800, 0x80E40000,             // mov oC0, r0
                0x0000FFFF                                      // end
            };
            byte[] bytecode = new byte[tokens.Length * 4];
            Buffer.BlockCopy(tokens, 0, bytecode, 0, bytecode.Length);
            PixelShader shader = new PixelShader();
            shader.SetStreamSource(new MemoryStream(bytecode));
            shader.Freeze();
            return shader;
        }
    }

    public abstract class RandomizedTransitionEffect : TransitionEffect
    {
        public double RandomSeed { get; set; }
    }

    public class BandedSwirlTransitionEffect : TransitionEffect
    {
        public BandedSwirlTransitionEffect(double twist, double frequency)
        {
        }
    }

    public class SwirlTransitionEffect : TransitionEffect
    {
        public SwirlTransitionEffect(double twist)
        {
        }
    }

    public class SwirlGridTransitionEffect : TransitionEffect
    {
        public SwirlGridTransitionEffect(double twist)
        {
        }
    }

    public class SmoothSwirlGridTransitionEffect : TransitionEffect
    {
        public SmoothSwirlGridTransitionEffect(double twist)
        {
        }
    }

    public class CircleRevealTransitionEffect : TransitionEffect
    {
        public double FuzzyAmount { get; set; }
    }

    public class LineRevealTransitionEffect : TransitionEffect
    {
        public Point LineOrigin { get; set; }
        public Point LineNormal { get; set; }
        public Point LineOffset { get; set; }
        public double FuzzyAmount { get; set; }
    }

    public class SlideInTransitionEffect : TransitionEffect
    {
        public Point SlideAmount { get; set; }
    }

    public class RandomCircleRevealTransitionEffect : RandomizedTransitionEffect { }
    public class DisolveTransitionEffect : RandomizedTransitionEffect { }
    public class BlindsTransitionEffect : TransitionEffect { }
    public class BloodTransitionEffect : TransitionEffect { }
    public class CircleStretchTransitionEffect : TransitionEffect { }
    public class CircularBlurTransitionEffect : TransitionEffect { }
    public class CloudRevealTransitionEffect : TransitionEffect { }
    public class CrumbleTransitionEffect : TransitionEffect { }
    public class DropFadeTransitionEffect : TransitionEffect { }
    public class FadeTransitionEffect : TransitionEffect { }
    public class LeastBrightTransitionEffect : TransitionEffect { }
    public class MostBrightTransitionEffect : TransitionEffect { }
    public class PixelateTransitionEffect : TransitionEffect { }
    public class PixelateInTransitionEffect : TransitionEffect { }
    public class PixelateOutTransitionEffect : TransitionEffect { }
    public class RadialBlurTransitionEffect : TransitionEffect { }
    public class RadialWiggleTransitionEffect : TransitionEffect { }
    public class RippleTransitionEffect : TransitionEffect { }
    public class RotateCrumbleTransitionEffect : TransitionEffect { }
    public class SaturateTransitionEffect : TransitionEffect { }
    public class ShrinkTransitionEffect : TransitionEffect { }
    public class WaterTransitionEffect : TransitionEffect { }
    public class WaveTransitionEffect : TransitionEffect { }
}
