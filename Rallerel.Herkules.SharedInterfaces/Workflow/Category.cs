/*
 * Holds a named category, identified by a Guid, that can sit under a parent category that is given
 * only by its id.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Workflow
{
    public class Category
    {
        private Guid _categoryId;
        private Guid _parentId;
        private String _name;

        /// <summary>
        /// Sets ParentId to Guid.Empty, which is the value a category gets when it is created
        /// without a parent.
        /// </summary>
        public Category(Guid categoryId, String name)
        {
            this.CategoryId = categoryId;
            this.ParentId = Guid.Empty;
            this.Name = name;
        }

        public Category(Guid categoryId, Guid parentId, String name)
        {
            this.CategoryId = categoryId;
            this.ParentId = parentId;
            this.Name = name;
        }

        public Guid CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        /// <summary>
        /// Only the parent's Guid is kept, so finding the parent and keeping the tree free of
        /// cycles are left to the caller.
        /// </summary>
        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
