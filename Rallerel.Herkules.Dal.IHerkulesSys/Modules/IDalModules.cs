/*
 * Contract for maintaining modules and their links to branches: create, update the title, delete,
 * link and unlink by Guid, with queries that return untyped DataSets.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Modules
{
    public interface IDalModules
    {
        #region Public Functions
        void CreateModule(Guid moduleId, String title);
        void CreateBranchesModuleLink(Guid branchId, Guid moduleId);
        void UpdateModule(Guid moduleId, String title);
        void DeleteModule(Guid moduleId);
        void DeleteBranchesModuleLink(Guid branchId, Guid moduleId);
        DataSet GetModuleById(Guid moduleId);
        DataSet GetModules();
        DataSet GetModulesByBranchId(Guid branchId);
        #endregion
    }
}
