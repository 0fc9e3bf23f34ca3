using System;
using Compulsory.CoreData;

namespace Compulsory.Management
{
    /// <summary>
    ///     系統管理人員功能基底類別
    /// </summary>
    public abstract class CompulsoryManagerBase : IDisposable
    {
        /// <summary>
        ///     取得或設定 內部系統Entity Framework實體
        /// </summary>
        public Entities Entities { get; private set; }

        /// <summary>
        /// 預設建構子
        /// </summary>
        protected CompulsoryManagerBase()
        {
            // Each manager creates and owns its own Entities context, which is released by
            // Dispose.
            Entities = new Entities();
        }

        #region Implementation of IDisposable

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public void Dispose()
        {
            // Call Dispose once only: Entities is null afterwards, so a second call or any later
            // use of the manager throws.
            Entities.Dispose();
            Entities = null;
        }

        #endregion
    }
}
