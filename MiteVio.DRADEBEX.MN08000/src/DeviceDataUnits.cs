/*
 * Declares three serial device definitions that pass their type and port straight to the
 * DeviceSyahanDataUnit constructor and add no members of their own. It also declares a static
 * holder for the reaction data last received from the false-start device. That holder is shared
 * static state: each assignment to mReactionData replaces the previous data, and the confirm
 * screen reads the field directly.
 */
namespace MiteVio.DRADEBEX.MN08000
{
    using System;
    using System.Collections.Generic;

    // 各装置のデバイス操作定義部は、写真判定装置と同じ1台のシリアル装置 (DeviceSyahanDataUnit) で、機種と
    // ポートだけが違う (トラック風速部は DeviceSyahanDataUnit をそのまま使う)。

    /// <summary>
    /// 投擲デバイス操作定義部
    /// </summary>
    internal class DeviceTotekiDataUnit : DeviceSyahanDataUnit
    {
        internal DeviceTotekiDataUnit(String type, String port)
            : base(type, port)
        {
        }
    }

    /// <summary>
    /// 跳躍デバイス操作定義部
    /// </summary>
    internal class DeviceTyoyakuDataUnit : DeviceSyahanDataUnit
    {
        internal DeviceTyoyakuDataUnit(String type, String port)
            : base(type, port)
        {
        }
    }

    /// <summary>
    /// フィールド競技用風速計操作定義部
    /// </summary>
    internal class DeviceFieldKazeDataUnit : DeviceSyahanDataUnit
    {
        internal DeviceFieldKazeDataUnit(String type, String port)
            : base(type, port)
        {
        }
    }

    /// <summary>
    /// フライング判定装置から受信したリアクションデータ
    /// </summary>
    internal static class DeviceFalseStartDataUnit
    {
        /// <summary>
        /// 最後に受信したデータ
        /// </summary>
        internal static DATA mReactionData;

        /// <summary>
        /// One received result for a single heat, identified by meet, event, sub, round and heat
        /// numbers. The confirm screen splits each REACTION_DATA_LIST entry at ',' into a lane cell
        /// and a time cell.
        /// </summary>
        internal class DATA
        {
            /// <summary>大会No</summary>
            internal int TAIKAIINO { get; set; }

            /// <summary>競技No</summary>
            internal int KYOGINO { get; set; }

            /// <summary>サブNo</summary>
            internal int SUBNO { get; set; }

            /// <summary>回</summary>
            internal int ROUNDNO { get; set; }

            /// <summary>組</summary>
            internal int KUMINO { get; set; }

            /// <summary>レーンごとの "レーン,リアクションタイム"</summary>
            internal List<String> REACTION_DATA_LIST { get; set; }
        }
    }
}
