/*
 * Holds an inclusive index range; the default constructor sets both ends to -1.
 */
namespace LinkWare {
    public class RegionData {
        public int FirstIndex;
        public int LastIndex;

        public RegionData() {
            FirstIndex = -1;
            LastIndex = -1;
        }
        public RegionData(int firstIndex, int lastIndex) {
            FirstIndex = firstIndex;
            LastIndex = lastIndex;
        }

        /// <summary>
        /// With the default -1,-1 range, only index -1 hits.
        /// </summary>
        public bool HitTest(int i) {
            return i >= FirstIndex && i <= LastIndex;
        }
    }
}
