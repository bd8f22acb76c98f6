/*
 * Two parallel registries, workflows and activities, each with its own categories returned as
 * ICollection<Category>. Workflows and activities themselves are registered as untyped objects
 * under a Guid.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rallerel.Herkules.SharedInterfaces.Workflow
{
	/// <summary>
	/// Summary description for IWorkflowManager.
	/// </summary>
	public interface IWorkflowManager
	{
        #region Workflows
        ICollection<Category> WorkflowCategories
        {
            get;
        }

        void RegisterWorkflowCategory(Category category);

        /// <summary>
        /// Takes object, so any workflow type can be registered, but items read back from the
        /// non-generic Workflows collection are typed as object and must be cast.
        /// </summary>
        void RegisterWorkflow(Guid workflowId, object workflow);

        ICollection Workflows
        {
            get;
        }
        #endregion

        #region Activities

        void RegisterActivityCategory(Category category);
        ICollection<Category> ActivityCategories
        {
            get;
        }

        void RegisterActivity(Guid activityId, object activity);

        ICollection Activities
        {
            get;
        }

        #endregion
    }
}
