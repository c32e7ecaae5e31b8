/*
 * Keeps string settings in an in-memory dictionary that subclasses persist through Load, Save and
 * DeleteFile, using GetJson and LoadJson to convert it to and from JSON. Get and Set call
 * SynchronizeLoad while Loaded is false. Set then writes the value and calls Save, both inside
 * writeLock.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

namespace Galnevo.PCL.Infrastructure
{
	public abstract class SettingsStore
	{
		private const string IdConstant = "settingsStore";

		public string Id
		{
			get { return id; }
			protected set { this.id = value; }
		}

		protected readonly bool Loaded;
		private Dictionary<string, string> table;
		private string id;

		protected abstract void DeleteFile();
		protected abstract void Load();
		protected abstract void Save();
		private readonly object writeLock = new object();

		protected SettingsStore()
		{
			// Removes non-word characters; "settingsStore" has none, so Id stays "settingsStore".
			Id = Regex.Replace(IdConstant, @"[^\w]", string.Empty);
			table = new Dictionary<string, string>();
			this.Loaded = false;
		}

		#region Get/Set

		public virtual string Get(string key)
		{
			if (!Loaded)
				SynchronizeLoad();
			return (table.ContainsKey(key)) ? table[key] : string.Empty;
		}

		public virtual string Get(string key, string defaultValue)
		{
			if (!Loaded)
				SynchronizeLoad();
			return (table.ContainsKey(key)) ? table[key] : defaultValue;
		}

		public virtual void Set(string key, string value)
		{
			if (!Loaded)
				SynchronizeLoad();

			lock (writeLock)
			{
			    table[key] = value;
			    Save();
			}
		}

	    #endregion

		public virtual void SynchronizeLoad()
		{
			lock (this.writeLock)
			{
				if (!this.Loaded)
					this.Load();
			}
		}

		protected string GetJson()
		{
			return JsonConvert.SerializeObject(table);
		}

		/// <summary>
		/// When parsing throws, the exception goes to the crash reporter and the table stays as the
		/// cleared dictionary. A null result, as from the JSON text null, is replaced with an empty
		/// table.
		/// </summary>
		protected void LoadJson(string s)
		{
			this.table.Clear();
			try
			{
				this.table = JsonConvert.DeserializeObject<Dictionary<string, string>>(s);
			}
            catch(Exception e)
            {
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e, null);
            }
            if (this.table == null)
				this.table = new Dictionary<string, string>();
		}
	}
}
