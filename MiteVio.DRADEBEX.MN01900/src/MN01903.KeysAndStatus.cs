/*
 * Sorts result rows, builds each group's status label and builds the comment text for the results
 * screen control; it also handles its keys and disposal. CompareOrder_Rap orders two result rows
 * by a fixed chain of keys. The chain is attendance with absences last, then rows with a record at
 * or below zero after the rest, then the open flag, then rank through CompareValue, then the
 * record through CompareDecimal. Certain events then compare EXTEND1, and the last key is
 * competitor number or lane. GetStatus reads one group's state through a query and turns its first
 * row into a short label by a fixed priority. Every DataGridView and radio-button KeyDown handler
 * sends F9 to the timetable display and passes any other key to RaiseFunctionKeyDownEvent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.MN01900.Util;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
/// <summary>
/// [MN01903]関門競技結果画面
/// </summary>
public partial class MN01903 : UserControl
{
    #region メソッド

    /// <summary>
    /// 組順に並び変える用のメソッド
    /// </summary>
    /// <param name="x">比較対象の末尾記録情報</param>
    /// <param name="y">比較対象の末尾記録情報</param>
    /// <returns>比較結果</returns>
    private int CompareOrder_Rap( SQL_SEL1120Unit x , SQL_SEL1120Unit y )
    {
        // 対象競技の点数順の取得
        int syumokuKukan = this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;

        // Order値に + - が無いので、点数順として判断した結果値を反転するための変数を用意する。1＝反転無し -1＝反転有り
        int sel = 1;

        // 対象競技が高さ、幅、投擲の場合
        if ( syumokuKukan == AthleticEventMap.GetValue( "JumpOfLength" ).Code
        || syumokuKukan == AthleticEventMap.GetValue( "JumpOfHeight" ).Code
        || syumokuKukan == AthleticEventMap.GetValue( "Throwing" ).Code )
        {
            // 選択結果値を反転
            sel = -1;
        }

        // 比較用変数
        int r = 0;

        // 比較前処理（欠場は常にソート順では末尾に来るようにする）
        int a = x.SYUKKETU == GenericCodeMap.GroupOf( "Attendance" )["Absence"].Code ? int.MaxValue : x.SYUKKETU; // 比較対象１
        // Absence becomes int.MaxValue so that a - b is positive when only x is absent and x sorts
        // after y. For example, an absent x against an attendance code of 0 gives int.MaxValue.
        // Any other attendance codes are ordered by their raw values, and two absent rows compare
        // equal and fall through to the next key.
        int b = y.SYUKKETU == GenericCodeMap.GroupOf( "Attendance" )["Absence"].Code ? int.MaxValue : y.SYUKKETU; // 比較対象２

        // 出欠で比較
        r = a - b;

        // 比較結果が「＝」ではなかった場合
        if ( r != 0 )
        {
            // 比較処理終了
            return r;
        }

        // 比較前処理（末尾記録が０の場合は順位確定済で末尾に来るとした前提で比較するするため、比較用値を置換）
        int c = x.KIROKU <= new decimal( 0 ) ? int.MaxValue : 0;
        // c and d are only ever 0 or int.MaxValue, so c - d is 0, int.MaxValue or -int.MaxValue
        // and cannot overflow. A row with a record at or below zero sorts after a row with a
        // positive record. When both rows are on the same side, the comparison moves on to the
        // open flag.
        int d = y.KIROKU <= new decimal( 0 ) ? int.MaxValue : 0;

        // 比較対象２件の末尾記録置換値で比較
        r = c - d;

        // 比較結果が「＝」ではなかった場合
        if ( r != 0 )
        {
            // 比較処理終了
            return r;
        }

        // 公開フラグで比較
        r = x.OPENFLG - y.OPENFLG;

        // 比較結果が「＝」ではなかった場合
        if ( r != 0 )
        {
            // 比較処理終了
            return r;
        }

        // 順位で比較
        r = this.CompareValue( x.JYUNI , y.JYUNI );

        // 比較結果が「＝」ではなかった場合
        if ( r != 0 )
        {
            // 比較処理終了
            return r;
        }

        // 記録で比較
        r = CompareDecimal( x.KIROKU , y.KIROKU ) * sel;

        // 比較結果が「＝」ではなかった場合
        if ( r != 0 )
        {
            // 比較処理終了
            return r;
        }

        // 対象競技が風速計測のあるトラック種目と幅跳びだった場合
        if ( syumokuKukan == AthleticEventMap.GetValue( "TrackInWindy" ).Code
        || syumokuKukan == AthleticEventMap.GetValue( "JumpOfLength" ).Code )
        {
            // 比較用の記録を格納（比較用記録は「EXTEND1」に格納してある）
            decimal xWind = String.IsNullOrEmpty( x.EXTEND1 ) ? new decimal( 0 ) : Convert.ToDecimal( x.EXTEND1 );
            // An empty EXTEND1 counts as 0, which CompareDecimal turns into int.MaxValue, so that
            // row sorts after rows that have a value. Non-numeric text makes Convert.ToDecimal
            // throw. This result is not multiplied by sel, so it is always ascending.
            decimal yWind = String.IsNullOrEmpty( y.EXTEND1 ) ? new decimal( 0 ) : Convert.ToDecimal( y.EXTEND1 );

            // 末尾記録の比較値が上記の２件だった場合、比較用記録で記録値を比較
            r = CompareDecimal( xWind , yWind );

            // 比較結果が「＝」ではなかった場合
            if ( r != 0 )
            {
                // 比較処理終了
                return r;
            }
        }

        // 上記で比較終了しなかった場合

        // 対象競技がロードレース種目だった場合
        if ( AthleticEventMap.GetValue( syumokuKukan ).Category.Id.Equals( "Roadrace" ) )
        {
            // 競技者番号で比較
            return x.KYOGISYANO - y.KYOGISYANO;
        }
        else
        {
            // レーンで比較
            return x.LANE - y.LANE;
        }
    }

    /// <summary>
    /// 競技記録値を比較し、大小を返す。
    /// 0未満、null値の場合は大きと判定する。
    /// </summary>
    /// <param name="x">比較する競技記録値１</param>
    /// <param name="y">比較する競技記録値２</param>
    /// <returns>比較結果 －＝x＜y，０=x=y，＋＝ｘ＞y</returns>
    private int CompareDecimal( decimal x , decimal y )
    {
        // 競技記録値が０未満の場合は０にしておく
        // null処理は呼び出し元で行う事
        if ( x == new decimal( -1 ) )
        {
            // Only the exact value -1 is replaced by 0, and the zero check below then turns it
            // into int.MaxValue. Any other negative value keeps its sign and compares as a small
            // number.
            x = new decimal( 0 );
        }
        // 上と同様
        if ( y == new decimal( -1 ) )
        {
            y = new decimal( 0 );
        }

        // 比較用に一時記録値に変換しておく
        int tmpX = Convert.ToInt32( System.Math.Truncate( x * 1000 ) );
        // Scaling by 1000 and truncating keeps three decimal places. For example, 10.1234 and
        // 10.1239 both become 10123 and compare equal. A record above 0 but below 0.001 truncates
        // to 0 and is treated as having no record. Values whose scaled size is beyond the int
        // range make Convert.ToInt32 throw.
        int tmpY = Convert.ToInt32( System.Math.Truncate( y * 1000 ) );

        // 記録無しは最大値を試合記録とする（注意：記録なしで出欠内容が無い場合は 出欠・末尾記録が０のため記録なし扱いとなる）
        if ( tmpX == 0 )
        {
            // A missing record becomes the largest value, so it sorts after any real record in
            // ascending order. CompareOrder_Rap has already separated records at or below zero
            // from positive ones before it applies sel. Because of that, the reversal there does
            // not move a missing record ahead of a positive one.
            tmpX = int.MaxValue;
        }
        // 上と同様
        if ( tmpY == 0 )
        {
            tmpY = int.MaxValue;
        }

        // 記録を比較し、その結果を戻り値とする
        return tmpX.CompareTo( tmpY );
    }

    /// <summary>
    /// すでに順位がセットされているかを比較し大小を返す。
    /// </summary>
    /// <param name="x">比較する競技記録値１</param>
    /// <param name="y">比較する競技記録値２</param>
    /// <returns>比較結果 －＝x＜y，０=x=y，＋＝ｘ＞y</returns>
    private int CompareValue( int x , int y )
    {
        // tmp変数に保持
        int tmpX = x;
        // Copies are taken so that the zero replacement below does not change the arguments. The
        // plain subtraction at the end stays in range for ranks of zero or above.
        int tmpY = y;

        // 順位が０の場合は最終（最大値に変更する）
        if ( tmpX == 0 )
        {
            // Rank 0 means not yet ranked, so it sorts last. For example, rank 3 against rank 0
            // gives 3 - int.MaxValue, which is negative, so the ranked row comes first. Two
            // unranked rows give 0 and fall through to the record comparison.
            tmpX = int.MaxValue;
        }

        // 上に同じ
        if ( tmpY == 0 )
        {
            tmpY = int.MaxValue;
        }

        // 順位をそのまま減算するだけ
        return tmpX - tmpY;
    }

    /// <summary>
    /// チェック状態のラジオボタンのインデックスを取得する。
    /// </summary>
    public int GetCheckedRadioIndex()
    {
        // 戻り値を-1で初期化
        int ret = -1;

        // チェック状態のラジオボタンを取得する
        RadioButton rd = this._radioButtonList.Find( r => r.Checked ); //lambda

        // チェック状態のRadioButtonが取得できた場合
        if ( rd != null )
        {
            // IndexとするためRadioButtonのタグの値-1を戻り値とする
            ret = Convert.ToInt32( rd.Tag ) - 1;
        }

        // 戻り値を返す
        return ret;
    }

    /// <summary>
    /// [並び順変更]コンボボックスの選択項目変更イベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void SortCMB_SelectedIndexChanged( object sender , EventArgs e )
    {
        // 選択した並び順に並び替えて表示をリロードする
        this.Reload();
    }

    /// <summary>
    /// 組別ステータス表記を返す。対象項目がない場合など一律「組未選択」として扱う。
    /// </summary>
    /// <param name="RoundData">ビュー用組別データ</param>
    /// <returns></returns>
    private string GetStatus( ViewRoundData RoundData )
    {
        // 判定対象の組がnullだった場合「選択なし」扱い
        if ( RoundData == null )
        {
            // A null group gives a dash, which is kept apart from the empty string returned when
            // the query finds nothing.
            return "－";
        }


        // 戻り値初期化
        string ret = string.Empty;

        //  1.競技のステータスを取得する。
        SQL_SEL0f04 sqlreturnitems = SituationMonitor.ExecuteSQL_SEL0f04( 
                                        new SQL_SEL0f04Parameters(){ 
                                            TAIKAINO = RoundData.TAIKAINO,
                                            KYOGINO = RoundData.KYOGINO,
                                            SUBNO = RoundData.SUBNO,
                                            ROUNDNO = RoundData.ROUNDNO,
                                            KUMINO = RoundData.KUMINO } );

        // 戻り値が空だった場合は選択リストがないので空文字で戻す
        if ( sqlreturnitems == null || sqlreturnitems.Items.Length == 0 )
        {
            // A null result or a result with no rows gives the empty string set above.
            return ret;
        }

        //  2.1.の競技のステータスが確定になっていれば確定を返す。
        if ( sqlreturnitems[0].KUMI_KYOGIFLG == GenericCodeMap.GroupOf( "EventState" )["Completed"].Code )
        { //(1)確定
            // Only the first returned row is checked. Because the checks below form an else-if
            // chain, their order sets the priority, and a completed event state outranks every
            // other condition.
            ret = "確定";
        }

        //  3.1.競技ステータスが結果入力中なら結果入力中を返す。
        else if ( sqlreturnitems[0].KINOUFLG == GenericCodeMap.GroupOf( "FunctionUseCode" )["ResultRegistration"].Code &&
        !string.IsNullOrEmpty( sqlreturnitems[0].KUMI_HOST ) )
        { //(2)結果入力中
            // Shown only when the function in use is result registration and KUMI_HOST is
            // non-empty. The function code alone is not enough.
            ret = "入力中";
        }

        //  4.1.競技ステータスが審議中なら審議中を返す。(1)以外で確定(終了)ステータスがあった場合
        else if ( sqlreturnitems[0].KUMI_KYOGIFLG == GenericCodeMap.GroupOf( "EventState" )["UnderDiscussion"].Code )
        { //(3)審議中
            // Reached only when the event is neither completed nor having its results entered.
            ret = "審議中";
        }

        //  5.1.ロールコール確定がの場合、確定を返す
        else if ( sqlreturnitems[0].KUMI_ROLLCALLFLG == GenericCodeMap.GroupOf( "RollCallState" )["Completed"].Code )
        { //(4)ロールコール確定
            // Roll call done is shown only when the event state is neither completed nor under
            // discussion and no result entry is active.
            ret = "RC済";
        }

        //  6.1.ステータスがロールコール入力中なら、ロールコール入力中を返す
        else if ( sqlreturnitems[0].KINOUFLG == GenericCodeMap.GroupOf( "FunctionUseCode" )["RollCall"].Code
            && !string.IsNullOrEmpty( sqlreturnitems[0].KUMI_HOST ) )
        { //(5)ロールコール入力中
            // Like the result-entry check, the roll-call function code needs a non-empty KUMI_HOST
            // as well.
            ret = "RC入力中";
        }

        //  7.1.競技の組分フラグが済で、かつ、ロールコールと競技の状態が初期値の場合は空文字を返す
        else if ( sqlreturnitems[0].KUMIWAKEFLG == GenericCodeMap.GroupOf( "GroupingState" )["CompletedAll"].Code &&
        sqlreturnitems[0].KUMI_ROLLCALLFLG == GenericCodeMap.GroupOf( "RollCallState" )["Default"].Code &&
        sqlreturnitems[0].KUMI_KYOGIFLG == GenericCodeMap.GroupOf( "EventState" )["Default"].Code )
        { 
            // A group that is fully grouped but whose roll call and event state are both at their
            // defaults shows nothing. This check comes before the ROUND_HOST test, so such a group
            // stays blank even when ROUND_HOST is set.
            ret = string.Empty;
        }

        //  8.1.ステータスが組分中なら組分中を返す
        else if ( !string.IsNullOrEmpty( sqlreturnitems[0].ROUND_HOST ) )
        { //(7)組分中
            // A non-empty ROUND_HOST shows grouping in progress, and it is checked before the
            // not-grouped case.
            ret = "組分中";
        }

        //  9.1.組分フラグが済でない場合、未組分を返す
        else if ( sqlreturnitems[0].KUMIWAKEFLG != GenericCodeMap.GroupOf( "GroupingState" )["CompletedAll"].Code )
        { //(6)未組分
            // Any grouping flag other than CompletedAll counts as not yet grouped.
            ret = "未組分";
        }


        // 10.ステータスが不明な状態になっているので、空文字を返すがログにトレースを吐き出しておく。
        else
        {
            // Reaching here means the group is fully grouped and has no ROUND_HOST, but its roll
            // call and event state are in a combination that none of the branches above match. The
            // label is blank and an error trace is sent.
            ret = string.Empty;
            LogSender.SendTraceLog( TraceType.Error , "競技ステータスが不明な状態になっています。" );
        }

        // 戻り値を返す
        return ret;
    }

    /// <summary>
    /// 記録種別と出欠内容と記録の略字を振り分け、表示用の文字列を作成して返します
    /// </summary>
    /// <param name="attendance">出欠コード</param>
    /// <param name="commentryaku">競技結果記録略字</param>
    /// <returns>欠場対応済みのコメント文字列</returns>
    private string MakeDisplayComment( int attendance , string commentryaku )
    {
        // 記録種別と出欠内容と記録の略字リターン値
        string ret = "";

        // 出欠内容が欠場の場合
        if ( attendance == GenericCodeMap.GroupOf( "Attendance" )["Absence"].Code )
        {
            // 記録種別と出欠内容と記録の略字が
            if ( commentryaku.Length > 0 )
            {
                // フォーマット"欠場,XXXXXXXX"で返す
                ret = Utility.MakeString( new String[] { this._addsenceCommentString , "," , commentryaku } , false );
            }
            else
            {
                // フォーマット"欠場"で返す
                ret = this._addsenceCommentString;
            }
        }
        else
        {
            // 記録略字で返す
            ret = commentryaku;
        }

        // A row that is not absent returns commentryaku unchanged. An absent row starts with
        // _addsenceCommentString, and when there is an abbreviation, a comma and the abbreviation
        // are added through Utility.MakeString.
        return ret;
    }

    /// <summary>
    /// プラス種目のデータグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void PlusDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary>
    /// 競技結果のデータグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void ResultDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary> 
    /// 区間結果のデータグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void ResultLapDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary>
    /// 関門結果のデータグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void KanmonResultDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary>
    /// 並び順のデータグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OrderDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary>
    /// 区間結果データグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void KukanResultDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    /// <summary>
    /// 選手一覧（並び順）データグリッドビューにて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void RekidaiDGV_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }

    /// <summary>
    /// [競技結果](radioButton4)にて、キーが押された時に呼ばれるイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void radioButton4_KeyDown( object sender , KeyEventArgs e )
    {
        // 押されたキーがF9だった場合
        if ( e.KeyCode == Keys.F9 )
        {
            // 時刻表ボタンが押されたイベントを起こす
            this.OnDisplayTimeTable( null , null );
        }
        else
        {
            // MN01903FunctionKeyDownEventHandleerへ投げる
            this.RaiseFunctionKeyDownEvent( sender , e );
        }
    }
    #endregion
    #region Componentデザイナで生成されたコード
    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose( bool disposing )
    {
        // components holds the designer-created components and is disposed only on the managed
        // path.
        if ( disposing && (components != null) )
        {
            components.Dispose();
        }
        // The base class is called whether disposing is true or false, so the control's own handle
        // cleanup still happens.
        base.Dispose( disposing );
    }
    #endregion

}
}
