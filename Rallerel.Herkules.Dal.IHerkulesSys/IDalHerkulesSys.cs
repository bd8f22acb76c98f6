/*
 * Single entry point to the system database access: it groups one accessor interface per area
 * (terminals, users, computers, modules, branches, categories, options, rights) as read-only
 * properties, so a caller holds one object and reaches every area through it.
 */
using Rallerel.Herkules.Dal.IHerkulesSys.Branches;
using Rallerel.Herkules.Dal.IHerkulesSys.Categories;
using Rallerel.Herkules.Dal.IHerkulesSys.Computers;
using Rallerel.Herkules.Dal.IHerkulesSys.Modules;
using Rallerel.Herkules.Dal.IHerkulesSys.Options;
using Rallerel.Herkules.Dal.IHerkulesSys.Rights;
using Rallerel.Herkules.Dal.IHerkulesSys.Terminals;
using Rallerel.Herkules.Dal.IHerkulesSys.Users;

namespace Rallerel.Herkules.Dal.IHerkulesSys
{
    /// <summary>
    /// Zugriff auf die Systemdatenbank des Kernels.
    /// </summary>
    public interface IDalHerkulesSys
    {
        #region Properties
        IDalTerminals Terminals { get; }
        IDalUsers Users { get; }
        IDalComputers Computers { get; }
        IDalModules Modules { get; }
        IDalBranches Branches { get; }
        IDalCategories Categories { get; }
        IDalOptions Options { get; }
        IDalRights Rights { get; }
        #endregion
    }
}
