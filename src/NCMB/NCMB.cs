using System;
using MiniJSON;
using System.Security;
using System.Collections.Generic;

namespace NCMB
{
	/// <summary>
	/// クエリの検索結果を返す際に利用するデリゲート
	/// </summary>
	///  <param name='objects'>クエリに一致したNCMBObject、または、構造化JSON(Dictionary)のリスト</param>
	///  <param name='error'>検索に失敗した場合はエラー情報、成功した場合はnullが入る</param>
	public delegate void NCMBQueryCallback<T>(List<T> objects, NCMBException error);
	
	/// <summary>
	/// 指定したデータを一件取得した際に利用するデリゲート
	/// </summary>
	///  <param name='obj'>取得したNCMBObject、または、構造化JSON(Dictionary)</param>
	///  <param name='error'>取得に失敗した場合はエラー情報、成功した場合はnullが入る</param>
	public delegate void NCMBGetCallback<T>(T obj, NCMBException error);

	/// <summary>
	/// セーブやデリートなどの処理終了後に実行されるコールバック
	/// </summary>
	///  <param name='error'>保存に失敗した場合はエラー情報、成功した場合はnullが入る</param>
	public delegate void NCMBCallback(NCMBException error);

	/// <summary>
	/// ファイルの内容を取得した際に利用するデリゲート
	/// </summary>
	///  <param name='data'>取得したファイルデータ</param>
	///  <param name='error'>取得に失敗した場合はエラー情報、成功した場合はnullが入る</param>
	public delegate void NCMBGetFileCallback (Byte[] data, NCMBException error);

	/// <summary>
	/// クエリの件数検索結果を返す際に利用するデリゲート
	/// </summary>
	///  <param name='count'>クエリに一致したNCMBObjectの件数</param>
	///  <param name='error'>検索に失敗した場合はエラー情報、成功した場合はnullが入る</param>
	public delegate void NCMBCountCallback(int count, NCMBException error);
	
	/// <summary>
	/// スクリプト実行時に利用するデリゲートです。
	/// RestAPI仕様書で定義された形式のJson文字列が返却されます。
	/// <param name='data'> 実行時に返却される値(実行するscriptにより型は異なります)</param>
	/// <param name='error'> エラー情報</param>
	/// </summary>
	public delegate void NCMBExecuteScriptCallback(byte[] data ,NCMBException error);
	
	
	/// <summary>
	/// Internal: 通信の実行と結果を返すスレッドへのコールバックを会わせて保持した構造体
	/// </summary>
	internal delegate void HttpClientCallback(int statusCode, string responseData, NCMBException e);
	
	/// <summary>
	/// Internal: 通信の実行と結果を返すスレッドへのコールバックを会わせて保持した構造体
	/// 
	/// Fileクラスで使用され、送受信するデータがバイトデータの時に使用します。
	/// </summary>
	internal delegate void HttpClientFileDataCallback (int statusCode, byte[] responseData, NCMBException e);
}
