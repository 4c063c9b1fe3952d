namespace SelvoRo.CurveAlgorithm
{
    /// <summary>
    /// 公共数据表
    /// </summary>
    public static class Communal
    {
        /// <summary>
        /// Q 值表 (Q x 10), 按序号递增: 0.4 到 10.0, 默认序号 88 为 9.2
        /// </summary>
        public static int[] m_nQ = new int[97];
        /// <summary>
        /// 压限器释放时间, 按序号
        /// </summary>
        public static string[] ReStringe = { "10ms", "20ms", "50ms", "100ms", "200ms", "500ms", "1000ms", "2000ms" };
        /// <summary>
        /// 页面刷新标志
        /// </summary>
        public static bool IsRefresh;

        static Communal()
        {
            for (int i = 0; i < m_nQ.Length; i++)
                m_nQ[i] = i + 4;
        }
    }
}
