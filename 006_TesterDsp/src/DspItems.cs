namespace TesterDsp
{
    public class DspItem
    {
        public int index;
        public string name;
    }

    /// <summary>
    /// 간섭계 검사에 필요한 최소한의 Specturm 정보
    /// </summary>
    public class DspSpec
    {
        public int stdIdx;
        public int cblIdx;
        /// <summary>
        /// Raw spectrum bytes; nothing here sets a length or forbids null.
        /// </summary>
        public byte[] spec;
    }
}
