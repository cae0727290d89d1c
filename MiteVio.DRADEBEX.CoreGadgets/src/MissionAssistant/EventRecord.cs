namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 一つの記録 (decimal: 時間は秒、距離は cm、得点は点) と、その表示
    /// </summary>
    public class EventRecord
    {
        public EventRecord(decimal value)
        {
            this.Value = value;
        }

        /// <summary>
        /// 記録
        /// </summary>
        public decimal Value { get; private set; }

        /// <summary>
        /// 記録単位 (RecordingUnits のコード) と記録方法 (MeasurementDivision のコード) で表示の文字列にする
        /// </summary>
        public string ToString(int recordingUnit, int recordingMethod)
        {
            return RecordConverter.ConvertToString(recordingUnit, recordingMethod, this.Value);
        }

        public override string ToString()
        {
            return this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
