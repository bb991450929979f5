/*
 * Event arguments carrying one boolean, set in the constructor and exposed read-only as IsValid.
 */
using System;
using System.Windows;

namespace DashboardClient.UserObjects
{
	public class BooleanEventArgs : EventArgs
	{
		#region Constructors (1) 

    public BooleanEventArgs(bool value)
    {
      IsValid = value;
    }

		#endregion Constructors 

		#region Properties (1) 

    public bool IsValid { get; private set; }

		#endregion Properties 
	}
}
