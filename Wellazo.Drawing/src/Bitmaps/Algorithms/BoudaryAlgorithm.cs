/*
 * Maps each of the eight compass directions to the one-pixel Size step it stands for, and walks a
 * point straight up while a point validator keeps accepting it. The offset table is keyed by
 * Direction, so the order of its entries does not have to match the order of the enum values.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Wellazo.Drawing.Bitmaps.Algorithms
{
    public class BoudaryAlgorithm {


        /// <summary>
        /// Steps use screen coordinates, where Y grows downward, so Top is (0, -1) and BottomRight
        /// is (1, 1).
        /// </summary>
        private static IDictionary<Direction , Size> Offset = new Dictionary<Direction,Size>(){

            {Direction.Top , new Size(0 , -1)},

            {Direction.TopRight , new Size(1 , -1)},

            {Direction.Right , new Size(1 , 0)},

            {Direction.BottomRight , new Size(1 , 1)},

            {Direction.Bottom , new Size(0 , 1)},

            {Direction.BottomLeft , new Size(-1  , 1)},

            {Direction.Left , new Size(-1 , 0 )},

            {Direction.TopLeft , new Size(-1 , -1)},

        };
        


        /// <summary>
        /// Returns null when the start point itself is rejected. Otherwise it returns the highest
        /// point in the same column that is reached through an unbroken run of accepted points. The
        /// Y &gt;= 0 check comes first, so the validator is never asked about a negative row.
        /// </summary>
        private Point? FirstPointUseTop(Bitmap bitmap, Point point, IPointValidator validator)
        {
            if(!validator.Validate(point)){
                return null;
            }

            var tempPoint = point;
            while (tempPoint.Y >= 0 && validator.Validate(tempPoint)) {
                tempPoint.Y = tempPoint.Y - 1;
            }
            // The loop stops one row past the run. Example: start (5,10), rows 10 to 7 accepted,
            // row 6 rejected; the loop ends at Y=6 and this step gives (5,7).
            tempPoint.Y += 1;

            return tempPoint;
        }

        public enum Direction {
            Top,
            TopLeft,
            Left,
            BottomLeft,
            Bottom,
            BottomRight,
            Right,
            TopRight
        }

    }
}
