namespace NCMB.Internal {
	/// <summary>
	/// Internal: フィールドに対する変更操作の種類を示す
	/// </summary>
	internal interface INCMBFieldOperation {
		/// <summary>
		/// この操作方法をJSON-REST API形式に変換します。
		/// </summary>
		/// <returns>JSONに埋め込める形式の構造化されたデータ。
		/// リストやデータストアのオブジェクトは、Mapやリストとして、それ以外はPrimitiveな型で表される</returns>
		object Encode();

		/// <summary>
		/// 他の操作を当てたあとで、この操作を行いたい場合に、操作を一つにまとめることを試みます。
		/// 操作が異なる場合、もとの操作を変更する方法はありません。新しく操作のリストを作成します。
		/// </summary>
		/// <returns>マージした操作</returns>
		/// <param name="previous">以前行われた操作。</param>
		INCMBFieldOperation MergeWithPrevious(INCMBFieldOperation previous);
		
		/// <summary>
		/// このオブジェクトのフィールドに対して与えられた操作を適用し、新しい値を返します。
		/// 必要であれば再帰的に解決します。
		/// フィールドに対し操作を当てることで、現在のデータストア上の値には影響を与えず、後続の操作をせずに、
		/// ローカルでデータストア上に実際に保存させる際と同等の状態を確認することができます。
		/// </summary>
		/// <param name="oldValue">操作を適用する前の値。データストアの値がdirty(操作が適用注)の場合は、
		/// ローカルでの前回の処理の結果となります。データストア上の値に、まだ操作が適用されていない場合、
		/// nullを返却します。</param>
		/// <returns>適用後の値。</returns>
		/// <param name="obj">この操作を適用しようとしているデータストアのオブジェクト</param>
		/// <param name="key">操作を適用しようとしているフィールド名</param>
		object Apply(object oldValue, NCMBObject obj, string key);
	}
}
