/*
 * Maps a ResultStatus to a text colour in three palettes. Fail, FailStar and Warning are red in
 * all of them, PassStar, PassAcceptable and FailAcceptable are blue in the two switch palettes,
 * Pass is green only in RedBlueGreenBlack, and any other status is black.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    //===================================================================================
    public static class StatusColor
    {
        //================================================================================
        public static System.Drawing.Color RedBlueBlack(ResultStatus status)
        {
            switch (status)
            {
                case ResultStatus.Fail:
                case ResultStatus.FailStar:
                case ResultStatus.Warning:
                    return System.Drawing.Color.Red;
                case ResultStatus.PassStar:
                case ResultStatus.PassAcceptable:
                case ResultStatus.FailAcceptable:
                    return System.Drawing.Color.Blue;

                default:
                    return System.Drawing.Color.Black;
            }
        }

        //================================================================================
        public static System.Drawing.Color RedBlack(ResultStatus status)
        {
            // Uses the same red set as the switch palettes; every other status, the acceptable
            // ones included, is black.
            if (status == ResultStatus.Fail || status == ResultStatus.FailStar || status == ResultStatus.Warning)
            {
                return System.Drawing.Color.Red;
            }

            return System.Drawing.Color.Black;
        }

        //================================================================================
        public static System.Drawing.Color RedBlueGreenBlack(ResultStatus status)
        {
            switch (status)
            {
                case ResultStatus.Fail:
                case ResultStatus.FailStar:
                case ResultStatus.Warning:
                    return System.Drawing.Color.Red;
                case ResultStatus.PassStar:
                case ResultStatus.PassAcceptable:
                case ResultStatus.FailAcceptable:
                    return System.Drawing.Color.Blue;
                // Pass is green only here; in RedBlueBlack it falls through to the black default.
                case ResultStatus.Pass:
                    return System.Drawing.Color.Green;

                default:
                    return System.Drawing.Color.Black;
            }
        }


    }
}
