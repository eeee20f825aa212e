namespace FactoryBO
{
    using Interfaces;
    using AccountingBO;

    /// <summary>
    /// A Factory for creating objects for Accounting details
    /// </summary>
    public class ClsFactoryBo
    {
        /// <summary>
        /// Enables abstraction of IAccounting
        /// </summary>
        public IAccounting CreateAccounting()
        {
            // Each call returns a new AccountBO, so callers never share one accounting object
            // through this factory.
            return new AccountBO();
        }
    }
}
