/*
 * Point validators test whether a bitmap pixel lies close to a reference color.
 * ColorDifferenceValidate compares a single channel, picked by its Chanel function, against a
 * tolerance. ComplexColorDifferenceValidator joins two validators with AND, and nesting these lets
 * several channels be checked together. Validators must have Bitmap, Color and Chanel set before
 * Validate is called.
 */
using System;

using System.Drawing;

namespace Wellazo.Drawing.Bitmaps.Algorithms
{
    public interface IColorDifferenceValidator : IPointValidator
    {
        Bitmap Bitmap { get; set; }

        Color Color { get; set; }

        bool Validate(Point pt);
    }

    public class ColorDifferenceValidate : IColorDifferenceValidator
    {
        public float Difference { get; set; }

        public Bitmap Bitmap { get; set; }

        public Color Color { get; set; }

        public Func<Color, float> Chanel { get; set; }

        public bool Validate(Point pt) {
            // The tolerance is inclusive. Example: Chanel picks R, Color.R = 100, pixel R = 108,
            // Difference 10; |100 - 108| = 8 <= 10, so it returns true.
            return Math.Abs(this.Chanel(Color) - this.Chanel(Bitmap.GetPixel(pt.X, pt.Y))) <= this.Difference;
        }

    }

    public class ComplexColorDifferenceValidator : IColorDifferenceValidator
    {


        /// <summary>
        /// Builds a two-level tree: an inner validator combines R and B, and the outer one combines
        /// that inner validator with G. A pixel passes only if all three channels lie within the
        /// difference.
        /// </summary>
        public ComplexColorDifferenceValidator(Bitmap bitmap , Color color , int difference)
            : this(new ComplexColorDifferenceValidator(new ColorDifferenceValidate()
            {
                Chanel = o => o.R ,
                Difference = difference
            } , new ColorDifferenceValidate()
            {
                Chanel = o => o.B ,
                Difference = difference
            } , bitmap , color) , new ColorDifferenceValidate()
            {
                Chanel = o => o.G ,
                Difference = difference
            } , bitmap , color){

        }

        /// <summary>
        /// Pushes the shared bitmap and color down into both children, so they need not be set on
        /// the children separately.
        /// </summary>
        private void Initliaze(IColorDifferenceValidator validator1 , IColorDifferenceValidator validator2 , Bitmap bitmap , Color color) {
            Validator1 = validator1;
            Validator2 = validator2;
            validator2.Color = color;
            validator1.Color = color;
            validator1.Bitmap = bitmap;
            validator2.Bitmap = bitmap;
        }

        public ComplexColorDifferenceValidator(IColorDifferenceValidator validator1 , IColorDifferenceValidator validator2 , Bitmap bitmap , Color color) {
            Initliaze(  validator1, validator2,bitmap,color);
        }


        public IColorDifferenceValidator Validator1 { get; set; }

        public IColorDifferenceValidator Validator2 { get; set; }
        /// <summary>
        /// This Color and the Bitmap below are stored only through the interface. Validate does not
        /// read them; each child uses its own values.
        /// </summary>
        Color IColorDifferenceValidator.Color { get; set; }

        public bool Validate(Point pt)
        {
            // The && short-circuits, so Validator2 is not consulted once Validator1 rejects the
            // point.
            return Validator1.Validate(pt) && Validator2.Validate(pt);
        }

        Bitmap IColorDifferenceValidator.Bitmap { get; set; }
    }

    public interface IPointValidator
    {
        bool Validate(Point pt);
    }
}
