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
                case ResultStatus.FAIL_RED:
                case ResultStatus.FAIL_PAIR:
                case ResultStatus.WARNING:
                    return System.Drawing.Color.Red;
                case ResultStatus.LIMIT:
                case ResultStatus.LENGTH_LIMIT:
                case ResultStatus.VISUAL_LIMIT:
                    return System.Drawing.Color.Blue;

                default:
                    return System.Drawing.Color.Black;
            }
        }

        //================================================================================
        public static System.Drawing.Color RedBlack(ResultStatus status)
        {
            if (status == ResultStatus.FAIL_RED || status == ResultStatus.FAIL_PAIR || status == ResultStatus.WARNING)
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
                case ResultStatus.FAIL_RED:
                case ResultStatus.FAIL_PAIR:
                case ResultStatus.WARNING:
                    return System.Drawing.Color.Red;
                case ResultStatus.LIMIT:
                case ResultStatus.LENGTH_LIMIT:
                case ResultStatus.VISUAL_LIMIT:
                    return System.Drawing.Color.Blue;
                case ResultStatus.NONE:
                    return System.Drawing.Color.Green;

                default:
                    return System.Drawing.Color.Black;
            }
        }


    }
}
