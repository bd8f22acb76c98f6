/*
 * Declares the data access for computers, each tied to a branch by branchId. Queries return
 * DataSetComputers for one computer, for one branch or for all computers.
 */
using System;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Computers
{
    public interface IDalComputers
    {
        #region Public Functions
        Guid CreateComputer(string title, Guid branchId);
        void UpdateComputer(Guid computerId, string title, Guid branchId);
        void DeleteComputer(Guid computerId);
        DataSetComputers GetComputersByBranchId(Guid branchId);
        DataSetComputers GetComputerById(Guid computerId);
        DataSetComputers GetComputers();
        #endregion
    }
}
