/*
 * Keeps the client's license list as a singleton created on first use and keeps it in step with
 * the service. Load, add, delete and replace calls go out asynchronously and change the Licenses
 * collection only in their completion callbacks, after which the caller's action runs. Loaded and
 * added licenses start monitoring, and deleting a server removes it from its license's server
 * list. LicenseUpdated is raised by other code through RaiseLicenseUpdated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CommonControlLib;
using DashboardClient.DashboardClientService;

namespace DashboardClient.UserObjects
{
	public class LicenseController
	{
		private event EventHandler _licensesLoaded;
		public event EventHandler LicensesLoaded
		{
			add { _licensesLoaded += value; }
			remove { _licensesLoaded -= value; }
		}

		private event EventHandler<LicenseEventArgs> _licenseUpdated;
		public event EventHandler<LicenseEventArgs> LicenseUpdated
		{
			add { _licenseUpdated += value; }
			remove { _licenseUpdated -= value; }
		}

		/// <summary>
		/// A separate license object whose monitoring starts with the controller; it is never
		/// placed in Licenses.
		/// </summary>
		private License _licenseForMonitor = new License() { ObjectType = "License" };

		private ObservableCollection<License> _licenses;
		private bool _areLicensesLoaded;
		private static LicenseController _instance;
		private LicenseController()
		{
			Licenses = new ObservableCollection<License>();
			_licenseForMonitor.StartMonitoring();
			// The subscription is made once, when Instance first creates the controller.
			ServerController.Instance.ServerDeleted += OnServerDeleted;
		}

		private void OnServerDeleted(object sender, ServerEventArgs e)
		{
			// A license id of -1 means the server has no license, so nothing is looked up.
			if (e.SelectedServer.LicenseID != -1)
			{
				License license = GetLicenseById(e.SelectedServer.LicenseID);
				if (license != null)
				{
					// Removes the first server whose id matches the deleted server from that
					// license's server list.
					license.Servers.Remove(license.Servers.FirstOrDefault(s => s.Id == e.SelectedServer.Id));
					license.Servers.Remove(null);
				}
			}
		}

		public static LicenseController Instance
		{
			get
			{
				// Created on first access and reused afterwards.
				if (_instance == null)
				{
					_instance = new LicenseController();
				}

				return _instance;
			}
		}

		public ObservableCollection<License> Licenses
		{
			get { return _licenses; }
			set { _licenses = value; }
		}

		public int ValidLisensesCount
		{
			get
			{
				// Recounted on every read from each license's IsValid flag.
				return Licenses.Where(l=>l.IsValid).Count();
			}
		}

		public bool AreLicensesLoaded
		{
			get { return _areLicensesLoaded; }
			set { _areLicensesLoaded = value; }
		}


		public void GetAllLicenses(Action action)
		{
			ServerProxy.Instance.DashboardClientService.GetAllLicensesAsync(
									new PbAction<Action<ObservableCollection<License>>>(
										allLics =>
										{
											// The whole collection is swapped for the one from the
											// service, so code still holding the previous
											// collection object does not see the loaded licenses.
											Licenses = allLics;
											foreach (License l in Licenses)
											{
												l.StartMonitoring();
											}

											// The flag is set and LicensesLoaded raised before the
											// caller's action runs.
											_areLicensesLoaded = true;
											
											if (_licensesLoaded != null)
												_licensesLoaded(this, new EventArgs());
											
											if (action != null)
												action();
										}));
		}

		internal void DeleteLicense(License license, Action<License> action)
		{
			ServerProxy.Instance.DashboardClientService.DeleteLicenseAsync(license,
									new PbAction<Action>(
										() =>
										{
											// The license is dropped locally only once the service
											// call completes.
											Licenses.Remove(license);
											if (action != null)
												action(license);
										}));
		}

		internal void AddLicense(License license, Action action)
		{
			ServerProxy.Instance.DashboardClientService.AddLicenseAsync(license,
									new PbAction<Action<License>>(
										newLic =>
										{
											Licenses.Add(newLic);
											newLic.StartMonitoring();
											if (action != null)
												action();
										}));
		}

		internal void ReplaceLicense(License license, Action action)
		{
			ServerProxy.Instance.DashboardClientService.ReplaceLicenseAsync(license,
									new PbAction<Action<License>>(
										newLic =>
										{
											// The old entry is found by the id of the returned
											// license; if none matches, Remove gets null and the
											// list is unchanged, so the new license is just added.
											Licenses.Remove(GetLicenseById(newLic.Id));
											Licenses.Add(newLic);
											if (action != null)
												action();
										}));
		}

		/// <summary>
		/// Returns the first license with that id, or null when none has it.
		/// </summary>
		internal License GetLicenseById(int id)
		{
			var lecenses = Licenses.Where(l => l.Id == id).ToList();
			if (lecenses.Count() > 0)
			{
				return lecenses.ElementAt(0);
			}
			return null;
		}

		internal void RaiseLicenseUpdated(License l)
		{
			// With no subscribers the call does nothing.
			if (_licenseUpdated != null)
			{
				_licenseUpdated(this, new LicenseEventArgs(l));
			}
		}
	}

	/// <summary>
	/// Carries the license given to RaiseLicenseUpdated to the LicenseUpdated handlers.
	/// </summary>
	public class LicenseEventArgs : EventArgs
	{
		private License _license;

		public License License
		{
			get { return _license; }
			set { _license = value; }
		}

		public LicenseEventArgs(License l)
		{
			_license = l;
		}
	}
}
