/*
 * Declares the data access for branches: create, update and delete, plus lookups by id or for all
 * branches that return DataSetBranches, with a flag for whether a branch is active.
 */
using System;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Branches
{
    public interface IDalBranches
    {
        #region Public Functions
        Guid CreateBranche(string title, Guid branchId, bool isActivBranche);
        void UpdateBranche(Guid branchId, string title, bool isActivBranche);
        void DeleteBranche(Guid brancheId);
        DataSetBranches GetBrancheById(Guid brancheId);
        DataSetBranches GetBranches();
        #endregion
    }
}
