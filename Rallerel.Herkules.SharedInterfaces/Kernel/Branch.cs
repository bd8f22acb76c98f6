namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	using System;

	/// <summary>
	/// Repräsentiert eine Filiale.
	/// </summary>
	public class Branch
	{
		#region private Felder
		private System.Guid _branchId;
		private string _branchName;
		#endregion

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public Branch()
		{
			
		}

		#region Konstruktoren
		/// <summary>
		/// Unlike Computer, a parameterless constructor is public, so a branch may start with an
		/// empty id and null name.
		/// </summary>
		public Branch(Guid branchId, string branchName)
		{
			BranchId = branchId;
			BranchName = branchName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Herkules Id der Filiale.
		/// </summary>
		public System.Guid BranchId
		{
			get{return this._branchId;}
			set{this._branchId = value;}
		}

		/// <summary>
		/// Vom Benutzer angegebener Name der Filiale.
		/// </summary>
		public string BranchName
		{
			get{return this._branchName;}
			set{this._branchName = value;}
		}
		#endregion
	}
}
