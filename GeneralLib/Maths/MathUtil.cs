/*
 * Gives floor(log2) of a positive int from its binary digit count: 10 is "1010", giving 3.
 */
using System;

namespace GeneralLib.Maths {
    public class MathUtil {

        public static int GetRootBase2(int val) {
            if (val <= 0) return 0;
            string binary = Convert.ToString(val, 2);
            int RootBase2 = binary.Length - 1;
            return RootBase2;
        }

    }
}
