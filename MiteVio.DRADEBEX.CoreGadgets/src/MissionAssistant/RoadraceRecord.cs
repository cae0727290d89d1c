using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 駅伝 (ロードのリレー) の一チームの記録: スタートの時刻と、中継所 (チェックポイント 1, 2, …) ごとの
    /// 到着の時刻と次の区間のスタートの時刻 (繰り上げスタートのときは到着と違う)。区間 n は中継所 n - 1
    /// (区間 1 はスタート) から中継所 n まで。時刻はどれも同じ起点からの秒。
    /// </summary>
    public class RoadraceRecord
    {
        private readonly decimal startTime;
        private readonly SortedDictionary<int, CheckPoint> checkPoints = new SortedDictionary<int, CheckPoint>();

        public RoadraceRecord(decimal startTime)
        {
            this.startTime = startTime;
        }

        /// <summary>
        /// 区間の数 + 1 (区間は 1 から、登録した中継所の最大の番号まで)。中継所がなければ 0。
        /// </summary>
        public int SectionCount
        {
            get
            {
                int max = 0;
                foreach (int id in this.checkPoints.Keys)
                {
                    max = id;
                }
                return this.checkPoints.Count == 0 ? 0 : max + 1;
            }
        }

        /// <summary>
        /// 中継所 id の到着の時刻と、次の区間のスタートの時刻 (null: 到着と同時、最後の中継所) を登録する
        /// </summary>
        public void RegisterCheckPoint(int id, decimal passTime, decimal? nextStartTime)
        {
            this.checkPoints[id] = new CheckPoint(passTime, nextStartTime);
        }

        /// <summary>
        /// 区間 id (1 から SectionCount - 1)。範囲の外は null。
        /// </summary>
        public RoadraceSection GetSection(int id)
        {
            if (id < 1 || id >= this.SectionCount)
            {
                return null;
            }
            RoadraceSection section = null;
            for (int n = 1; n <= id; n++)
            {
                section = this.MakeSection(n, section);
            }
            return section;
        }

        private RoadraceSection MakeSection(int id, RoadraceSection previous)
        {
            decimal start = this.startTime;
            bool advancing = false;
            if (id > 1)
            {
                CheckPoint before;
                if (this.checkPoints.TryGetValue(id - 1, out before))
                {
                    start = before.NextStartTime ?? before.PassTime;
                    advancing = before.NextStartTime.HasValue && before.NextStartTime.Value != before.PassTime;
                }
                else
                {
                    start = decimal.MinValue;
                }
            }
            CheckPoint own;
            decimal record = this.checkPoints.TryGetValue(id, out own) ? own.PassTime : decimal.MinValue;
            decimal real = decimal.MinValue;
            if (record != decimal.MinValue && start != decimal.MinValue)
            {
                // The team's own time: the time up to the previous relay station plus this runner's
                // leg, so an advancing start does not shorten it.
                real = previous != null && previous.RealRecordTime != decimal.MinValue
                    ? previous.RealRecordTime + (record - start)
                    : record - this.startTime;
            }
            return new RoadraceSection(id, start, record, advancing, real);
        }

        private class CheckPoint
        {
            internal CheckPoint(decimal passTime, decimal? nextStartTime)
            {
                this.PassTime = passTime;
                this.NextStartTime = nextStartTime;
            }

            internal decimal PassTime { get; private set; }

            internal decimal? NextStartTime { get; private set; }
        }
    }

    /// <summary>
    /// 駅伝の一区間: スタートと到着の時刻、区間の記録、チームの通過記録
    /// </summary>
    public class RoadraceSection
    {
        internal RoadraceSection(int id, decimal startTime, decimal recordTime, bool isAdvancing, decimal realRecordTime)
        {
            this.Id = id;
            this.StartTime = startTime;
            this.RecordTime = recordTime;
            this.IsAdvancing = isAdvancing;
            this.RealRecordTime = realRecordTime;
        }

        /// <summary>
        /// 区間の番号 (到着する中継所の番号)
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// スタートの時刻 (わからないときは decimal.MinValue)
        /// </summary>
        public decimal StartTime { get; private set; }

        /// <summary>
        /// 到着の時刻 (まだのときは decimal.MinValue)
        /// </summary>
        public decimal RecordTime { get; private set; }

        /// <summary>
        /// 繰り上げスタートした区間か (前の中継所の到着と違う時刻にスタートした)
        /// </summary>
        public bool IsAdvancing { get; private set; }

        /// <summary>
        /// スタートと到着がそろっているか
        /// </summary>
        public bool IsValid
        {
            get { return this.RecordTime != decimal.MinValue && this.StartTime != decimal.MinValue; }
        }

        /// <summary>
        /// 区間の記録 (到着 - スタート。そろっていないときは decimal.MinValue)
        /// </summary>
        public decimal SectionRecord
        {
            get { return this.IsValid ? this.RecordTime - this.StartTime : decimal.MinValue; }
        }

        /// <summary>
        /// チームの通過記録 (前の区間までの通過記録 + この区間の記録。そろっていないときは decimal.MinValue)
        /// </summary>
        public decimal RealRecordTime { get; private set; }
    }
}
