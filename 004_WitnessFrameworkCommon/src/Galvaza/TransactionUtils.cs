using System;
using System.Transactions;

namespace Witness.Framework.Common.Galvaza
{
    public class TransactionUtils
    {
        /// <summary>
        /// Callers must Dispose the returned scope, and Complete it to commit. Required joins an
        /// ambient transaction if one already exists.
        /// </summary>
        public static TransactionScope CreateTransactionScope()
        {
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                //This has been set to MaxValue by default.  Since we have deadlock detection....why not!
                Timeout = TimeSpan.MaxValue
            };

            return
                new TransactionScope(TransactionScopeOption.Required, transactionOptions);
        }
    }
}
