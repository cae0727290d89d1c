#region "Header"
////************************************************************************************************
///** @file      MN08000.cs
// *  @brief	    電光掲示板操作モジュール
// *  @date	    13/02/25
// *  ver.1.00
////************************************************************************************************
#endregion

namespace MiteVio.DRADEBEX.MN08000
{
    #region "Using Directives"
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
    using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;
    using MiteVio.DRADEBEX.NMS803;
    using MiteVio.DRADEBEX.MS138;
    #endregion

    /// <summary>
    /// 電光掲示板操作モジュールクラス
    /// </summary>
    public partial class MN08000 : UserControl, IPage, IHostFunctionClient
    {
        #region "Local Function"


        /// <summary>
        /// 電光掲示板の通信設定を行います。
        /// </summary>
        /// <remarks>
        /// 起動時の連動デバイスの起動オープン処理
        /// </remarks>
        private void ReadFieldDenkoDevice()
        {
            // Chooses the port and device type by the event in cmbSyumoku: index 0 uses the
            // ScoreBoard section, 1 uses JumpDistance, and any other index, including -1 when
            // nothing is selected, uses ThrowingDistance. Any exception is only logged, so
            // whatever was built before the throw stays in the fields.
            try
            {
                // These stay empty unless the settings supply a value; Sub_Type and Sub_Port stay
                // empty when no NMS803 sub board is used.
                string Type = string.Empty;
                string Port = string.Empty;
                string Sub_Type = string.Empty;
                string Sub_Port = string.Empty;

                // 競技ごとに変わる部分
                if ( cmbSyumoku.SelectedIndex == 0 )
                {
                    Type = PrimaryGears.MissionSettings[ "ScoreBoard" ][ "Type" ].Value;
                    Port = (PrimaryGears.MissionSettings[ "ScoreBoard" ][ "ComPort" ].Value);

                }
                else if ( cmbSyumoku.SelectedIndex == 1 )
                {
                    Type = PrimaryGears.MissionSettings[ "JumpDistance" ][ "Type" ].Value;
                    Port = (PrimaryGears.MissionSettings[ "JumpDistance" ][ "ComPort" ].Value);

                }
                else
                {
                    Type = PrimaryGears.MissionSettings[ "ThrowingDistance" ][ "Type" ].Value;
                    Port = (PrimaryGears.MissionSettings[ "ThrowingDistance" ][ "ComPort" ].Value);
                }

                // フィールドの電光ボードがVGAの場合
                if ( PrimaryGears.MissionSettings[ "ScoreBoard" ][ "Type" ].Value.ToString( ) == "VGA" )
                {
                    // FDenkoSvr holds host and port joined by ':', for example "host:5000" gives
                    // server "host" and port 5000; a value without ':' makes index 1 throw, the
                    // catch logs it, and no field device unit is created.
                    mFDenkoSockServer = PrimaryGears.MissionSettings[ "ScoreBoard" ][ "FDenkoSvr" ].Value.ToString( ).Split( ':' )[ 0 ];
                    mFDenkoSockPort = Convert.ToInt32( PrimaryGears.MissionSettings[ "ScoreBoard" ][ "FDenkoSvr" ].Value.ToString( ).Split( ':' )[ 1 ] );
                }
                // フィールドの電光ボードがMS138で補助表示がない場合
                else if ( (PrimaryGears.MissionSettings[ "ScoreBoard" ][ "Type" ].Value.ToString( ) == "MS138") && (cmbSyumoku.SelectedIndex == 0) )
                {
                    // An MS138 is built only for the first event; Layout_Load is given the same
                    // argument as the NMS803 ReadLayout call below.
                    mMS138 = new MS138( );
                    mMS138.Layout_Load( 5 );
                }


                // SubScoreBoard is optional, and its NMS803 is used only for the first event, next
                // to the ScoreBoard chosen above.
                if ( PrimaryGears.MissionSettings.ContainsSection( "SubScoreBoard" ) )
                {
                    if ( (cmbSyumoku.SelectedIndex == 0) && (PrimaryGears.MissionSettings[ "SubScoreBoard" ][ "Type" ].Value.ToString( ) == "NMS803") )
                    {
                        Sub_Type = PrimaryGears.MissionSettings[ "SubScoreBoard" ][ "Type" ].Value;
                        Sub_Port = PrimaryGears.MissionSettings[ "SubScoreBoard" ][ "ComPort" ].Value;
                        mNMS803 = new NMS803( );
                        mNMS803.ReadLayout( 5 );

                        // When the sub board type or port is empty, the NMS803 keeps its loaded
                        // layout but is never opened, and SubDenko_Type is still set below.
                        if ( (null != mNMS803) && (!string.IsNullOrEmpty( Sub_Type )) && (!string.IsNullOrEmpty( Sub_Port )) )
                        {
                            // START runs only after OPEN succeeds. On either failure the return
                            // also skips building mDeviceFieldDenko, which keeps its previous
                            // value, so CheckFieldDenkoDevice reports false if that value is null.
                            if ( !mNMS803.OPEN( Sub_Port ) || !mNMS803.START( ) )
                            {
                                MessageBox.Show( "デバイス[NMS803]のオープン処理に失敗しました。", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                                return;
                            }
                        }

                        // SubDenko_Type is set only when a sub board of this type was prepared
                        // without an open failure.
                        SubDenko_Type = Sub_Type;
                    }
                }

                // Score_Type always comes from ScoreBoard, whichever event section gave Type and
                // Port, so the unit gets both the event device type and the main board type.
                string Score_Type = PrimaryGears.MissionSettings[ "ScoreBoard" ][ "Type" ].Value;

                mDeviceFieldDenko = new DeviceDataUnit( Type, Score_Type, Port );
                // A disabled unit is still kept in the field without being opened, which
                // CheckFieldDenkoDevice treats as a good connection.
                if ( mDeviceFieldDenko.ENABLE )
                {
                    mDeviceFieldDenko.OpenDevice( );
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }

        /// <summary>
        /// 電光掲示板の接続確認を行います
        /// </summary>
        private bool CheckFieldDenkoDevice( )
        {
            try
            {
                // Null means ReadFieldDenkoDevice has not run, stopped before building the unit,
                // or CloseFieldDenkoDevice cleared it.
                if ( null == mDeviceFieldDenko )
                {
                    return false;
                }

                // Failure needs both conditions: the unit is enabled but its port did not open. A
                // disabled unit falls through to true.
                if ( (!mDeviceFieldDenko.IsOpend) && (mDeviceFieldDenko.ENABLE == true) )
                {
                    MessageBox.Show( "シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return false;
                }

                return true;
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
                // Exceptions count as not connected, so callers treat them like a failed open.
                return false;
            }
        }

        /// <summary>
        /// 電光掲示板を切断します
        /// </summary>
        private void CloseFieldDenkoDevice( )
        {
            try
            {
                // Nothing to close: the NMS803 and MS138 fields are left as they are in this case.
                if ( null == mDeviceFieldDenko )
                {
                    return;
                }

                // CloseDevice is called only on an open unit, so a disabled or failed unit is just
                // dropped.
                if ( mDeviceFieldDenko.IsOpend )
                {
                    mDeviceFieldDenko.CloseDevice( );
                }

                // Clearing the reference lets the next ReadFieldDenkoDevice build a fresh unit.
                // The NMS803 closes its own port before it is dropped; MS138 owns no port.
                mDeviceFieldDenko = null;

                if ( null != mNMS803 )
                {
                    mNMS803.CLOSE( );
                    mNMS803 = null;
                }

                if ( null != mMS138 )
                {
                    mMS138 = null;
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }


        /// <summary>
        /// トラック風速計接続ボタンをクリックした時の処理
        /// </summary>
        private void tglTrackKazeConnect_MouseClick( object sender, MouseEventArgs e )
        {
            // Declared outside the try so the name remains available across the whole handler.
            string DeviceName = string.Empty;
            try
            {
                // [接続中 -> 未接続]
                if ( tglTrackKazeConnect.Checked )
                {
                    // The label shown on screen names the device in the prompt, not the TrackWind
                    // setting itself.
                    DeviceName = lblTrackKazeSettingType.Text;
                    DialogResult dlgResult = MessageBox.Show( "[ " + DeviceName + " ]との接続を終了しますか？", "INFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    if ( dlgResult == DialogResult.Yes )
                    {
                        // The device is closed before the toggle is cleared; clearing Checked
                        // fires tglTrackKazeConnect_CheckedChanged, which switches the button and
                        // status label back to the disconnected look.
                        CloseTrackKazeDevice( );
                        tglTrackKazeConnect.Checked = false;
                    }
                }
                // [未接続 -> 接続中]
                else
                {
                    //他のデバイスでポートの使用チェック
                    if ( !CheckConnectedPortNo( lblTrackKazeSettingPort ) )
                    {
                        // When CheckConnectedPortNo rejects the port in lblTrackKazeSettingPort,
                        // nothing is read or opened and the toggle stays off.
                        MessageBox.Show( "他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                    }

                    // ReadTrackKazeDevice builds and opens the unit, and CheckTrackKazeDevice then
                    // decides success. The toggle is set, and its look changed, only when that
                    // check returns true.
                    ReadTrackKazeDevice( );     //ポート情報の取得

                    if ( CheckTrackKazeDevice( ) )
                    {
                        tglTrackKazeConnect.Checked = true;
                    }
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }

        /// <summary>
        /// 状態遷移ボタンの動作
        /// </summary>
        private void tglTrackKazeConnect_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                // Only the appearance changes here; opening and closing happen in the MouseClick
                // handler, which sets Checked.
                if ( tglTrackKazeConnect.Checked )
                {
                    tglTrackKazeConnect.Text = "切 断";
                    this.tglTrackKazeConnect.ForeColor = System.Drawing.Color.Red;
                    this.tglTrackKazeConnect.Font = new System.Drawing.Font( "MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 128 ) ) );


                    lblTrackKazeDeviceStatus.BackColor = Color.ForestGreen;
                    lblTrackKazeDeviceStatus.Text = "接続中";
                    this.lblTrackKazeDeviceStatus.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    // Restores the idle look, with a regular font instead of the bold one used
                    // while connected.
                    tglTrackKazeConnect.Text = "接 続";
                    this.tglTrackKazeConnect.ForeColor = System.Drawing.Color.Black;
                    this.tglTrackKazeConnect.Font = new System.Drawing.Font( "MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 128 ) ) );

                    lblTrackKazeDeviceStatus.BackColor = Color.LightGray;
                    lblTrackKazeDeviceStatus.Text = "未接続";
                    this.lblTrackKazeDeviceStatus.ForeColor = System.Drawing.Color.Black;
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }


        /// <summary>
        /// 写真判定データのクリア処理
        /// </summary>
        private void btnTrackKazeClear_Click( object sender, EventArgs e )
        {
            // Only the shown value is cleared; the device stays connected and the next reception
            // fills the box again.
            txtTrackKazeData.Text = string.Empty;
        }

        /// <summary>
        /// 写真判定装置からの符号、整数、小数のデータを受信した際に呼び出されるコールバックメソッド
        /// </summary>
        /// <remarks>
        /// ０．０なども受けていれるものとする
        /// </remarks>
        private void OnTrackKazeReceive( ReceptionHelper r )
        {
            try
            {
                // XMLより受信したデータを取得
                string Sign = string.Empty;
                string Meters = string.Empty;
                string Centis = string.Empty;
                // A missing or empty Sign means no sign, while a missing Meters or Centis becomes
                // "0", so a body with no fields gives "0.0".
                if ( string.IsNullOrEmpty( r.GetBodyData( "Sign" ) ) )
                {
                    Sign = string.Empty;
                }
                else
                {
                    Sign = r.GetBodyData( "Sign" );
                }
                if ( string.IsNullOrEmpty( r.GetBodyData( "Meters" ) ) )
                {
                    Meters = "0";
                }
                else
                {
                    Meters = r.GetBodyData( "Meters" );
                }
                if ( string.IsNullOrEmpty( r.GetBodyData( "Centis" ) ) )
                {
                    Centis = "0";
                }
                else
                {
                    Centis = r.GetBodyData( "Centis" );
                }

                // 符号，整数，小数で受信したデータを結合
                string datastr = string.Format( "{0}{1}.{2}", Sign, Meters, Centis );

                double dataNum = 0;

                // Text that does not parse, for example a Sign that is not a valid sign character,
                // is ignored and the box keeps its old value.
                if ( double.TryParse( datastr, out dataNum ) )
                {
                    int pointIndex = datastr.IndexOf( '.' );
                    if ( pointIndex != -1 )
                    {
                        // Counts the characters after the first '.', for example "-1.25" gives 2
                        // and "2.3" gives 1.
                        int digitCount = datastr.Length - (pointIndex + 1);

                        // With one decimal the value is kept. With two or more it goes up to the
                        // next tenth: 1.23 becomes ceiling(12.3)/10 = 1.3, and -1.25 becomes
                        // ceiling(-12.5)/10 = -1.2, because Ceiling moves negative values toward
                        // zero.
                        if ( digitCount >= 2 )
                        {
                            // 小数第2桁まで来たら、繰り上げて小数第1位までの数値に変換
                            dataNum = System.Math.Ceiling( dataNum * 10.0 ) / 10.0;
                        }
                    }

                    // Only values above zero get a "+"; negatives keep the "-" that F1 writes and
                    // zero shows "0.0". For example 1.3 becomes "+1.3".
                    datastr = string.Format( "{0}{1:F1}", (dataNum > 0.0) ? "+" : string.Empty, dataNum );

                    txtTrackKazeData.Text = datastr;
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }



        /// <summary>
        /// 写真判定装置の通信設定を行います。
        /// </summary>
        private void ReadTrackKazeDevice( )
        {
            try
            {
                // Unlike the field board, the track wind device always reads the TrackWind
                // section, whatever the event.
                string Type = PrimaryGears.MissionSettings[ "TrackWind" ][ "Type" ].Value;
                string Port = (PrimaryGears.MissionSettings[ "TrackWind" ][ "ComPort" ].Value);

                // A new unit replaces the reference every time, so a later CloseTrackKazeDevice
                // acts on this latest unit.
                mDeviceTrackKaze = new DeviceSyahanDataUnit( Type, Port );
                if ( mDeviceTrackKaze.ENABLE )
                {
                    mDeviceTrackKaze.OpenDevice( );
                }

                // 写真判定装置からの受信が行われた時のイベント
                if ( mDeviceTrackKaze.IsOpend )
                {
                    mDeviceTrackKaze.Receive += new DataReceivedEventHandler( this.OnTrackKazeReceive );
                }
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }


        /// <summary>
        /// 写真判定装置の接続確認を行います
        /// </summary>
        private bool CheckTrackKazeDevice( )
        {
            try
            {
                // Null means ReadTrackKazeDevice has not built a unit, or CloseTrackKazeDevice has
                // cleared it.
                if ( null == mDeviceTrackKaze )
                {
                    return false;
                }

                // As with the field board, only an enabled but unopened unit fails; a disabled one
                // counts as connected.
                if ( (!mDeviceTrackKaze.IsOpend) && (mDeviceTrackKaze.ENABLE == true) )
                {
                    MessageBox.Show( "シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return false;
                }

                return true;
            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
                return false;
            }
        }

        /// <summary>
        /// 写真判定装置を切断します
        /// </summary>
        private void CloseTrackKazeDevice( )
        {
            try
            {
                if ( null == mDeviceTrackKaze )
                {
                    return;
                }

                // Only an open unit is closed; a disabled or failed one is simply dropped.
                if ( mDeviceTrackKaze.IsOpend )
                {
                    mDeviceTrackKaze.CloseDevice( );
                }

                // Clearing the reference makes CheckTrackKazeDevice return false until the next
                // successful read.
                mDeviceTrackKaze = null;

            }
            catch ( Exception ex )
            {
                LogSender.SendTraceLog( MiteVio.DRADEBEX.CoreGadgets.Utilities.TraceType.Error, ex );
            }
        }

        #endregion

        #region "Component Designer generated code"

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer components are released here, and only when disposing;
            // base.Dispose runs in both cases.
            if ( disposing && (null != components) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}
