/*
 * Defines four value kinds, numbered 0 to 3 in declaration order.
 */
using System;

namespace TesterArroyo
{
    enum DataType
    {
        String,
        Int,
        Bool,
        Float
    }
}
