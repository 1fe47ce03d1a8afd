/*
 * Event data that hands a replacement Job to reload handlers; the constructor only stores the
 * reference.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Zalterix.Object;
using Zalterix.Devices;
using Zalterix.ColorLibrary;
using PelvaNix;
using Job = Zalterix.Object.Job;

public class ReloadJobEventArgs : EventArgs
{
	public Job NewJob;

	public ReloadJobEventArgs(Job newJob)
	{
		NewJob = newJob;
	}
}
