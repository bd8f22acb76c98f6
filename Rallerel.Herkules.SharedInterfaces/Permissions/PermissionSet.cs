/*
 * Pairs a Right with allow and deny flags that exclude each other. Setting either flag to true
 * clears the other, while setting one to false leaves the other alone. For example, new
 * PermissionSet(r, true, true) ends with Allow false and Deny true, because Deny is assigned last.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Permissions
{
    public class PermissionSet
    {
        private Right _right;
        private Boolean _allow;
        private Boolean _deny;
        
        public PermissionSet(Right right, bool allow, bool deny)
        {
            this.Right = right;
            this.Allow = allow;
            this.Deny = deny;
        }

        public Right Right
        {
            get { return _right; }
            set { _right = value; }
        }
        public Boolean Allow
        {
            get { return _allow; }
            set
            {
                _allow = value;
                // Assigning false to Deny does not make it touch Allow again, so the two setters
                // cannot recurse.
                if (value) { this.Deny = false; }
            }
        }
        public Boolean Deny
        {
            get { return _deny; }
            set
            {
                _deny = value;
                if (value) { this.Allow = false; }
            }
        }
    }
}
