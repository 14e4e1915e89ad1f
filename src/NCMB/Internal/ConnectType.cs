using System.Security;
using System.Security.Cryptography;
using MiniJSON;

namespace NCMB.Internal {
	/// <summary>
	/// Internal: 通信の実施方法。
	/// </summary>
	internal enum ConnectType {
		/// <summary>
		/// GET
		/// </summary>
		GET,
		/// <summary>
		/// POST
		/// </summary>
		POST,

		/// <summary>
		/// PUT
		/// </summary>
		PUT,

		/// <summary>
		/// DELETE
		/// </summary>
		DELETE
	};
}
