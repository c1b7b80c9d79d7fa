using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;
using App;

public sealed class FormField : NotifyingModel
{
	public FormField(EditorItemData DgsmItem)
	{
		this.myDgsmItem = DgsmItem;
		this.dataValue = new LuaMemoryBinding(this, this.myDgsmItem.Expression);
		this.Options = this.myDgsmItem.Offsets?.Split(GlobalState.Separators) ?? new string[] { StringTable2.Get(-1980131661) };
		this.Type = (DataType)this.myDgsmItem.Type;
		if ( !string.IsNullOrEmpty(myDgsmItem.ComboBoxValues) )
		{
			foreach(string comboBoxFields in myDgsmItem.ComboBoxValues.Split(GlobalState.ListSeparators, StringSplitOptions.RemoveEmptyEntries))
			{
				ComboBoxValues.Add(comboBoxFields.Split(new char[] { ':' })[0], comboBoxFields.Split(new char[] { ':' })[1]);
			}
			//Sorting our dictonnary
			comboBoxValues = ComboBoxValues.OrderBy(x => x.Value).ToDictionary(x=>x.Key,x=>x.Value);
		}

		this.myDefaultKey = GetAddress();

		foreach (string part in Options)
		{
			if (!part.StartsWith("["))
			{
				myDefaultKey = !IsRooted() ? myDefaultKey + "\\" + part : StringTable2.Get(-1980117860) + myDefaultKey + StringTable2.Get(-1980117852) + part;
			}
			else 
			{
				myDefaultKey = !IsRooted() ? myDefaultKey + part : StringTable2.Get(-1980117860) + myDefaultKey + StringTable2.Get(-1980135915) + part;
			}
		}
	}

	public string Group
	{
		get => this.myDgsmItem.Group;
	}

	public string Value
	{
		 get => dataValue.GetExpression();
		 set
			{
				this.dataValue.SetExpression(value);
				this.dataValue.WriteValue(this.ContentId, value, MemoryHelper.EditMode.Default);
				this.OnPropertyChanged("Value");
			}
	}

	public void StoreValue(string value, MemoryHelper.EditMode mode)
	{
		this.dataValue.WriteValue(this.ContentId, value, mode);
	}

	public Dictionary<string, string> ComboBoxValues
	{
		get => this.comboBoxValues;
	}

	public DisplayKind DisplayType
	{
		get => this.myDgsmItem.DisplayType;
	}

	public DataType Type
	{
		get
		{
			return this._type;
		}
		set
		{
			this._type = value;
		}
	}

	internal int GetPosition()
	{
		return this.myDgsmItem.Position;
	}

	public bool IsFocused { get; set; }

	public string Description { get => myDgsmItem.Description; }

	public string ToolTip { get => myDgsmItem.ToolTip; }

	internal string GetAddress() => myDgsmItem.Address;

	public bool IsFrozen
	{
		get
		{
			return this.isFrozen;
		}
		set
		{
			bool flag = value == this.isFrozen;
			if (!flag)
			{
				this.isFrozen = value;
				this.OnPropertyChanged("IsFrozen");
			}
		}
	}

	public bool CanBeFrozen {

		get => myDgsmItem.CanBeFrozen;
	}
	public bool IsVisible
	{
		get => this.myDgsmItem.IsVisible;
	}

	internal bool IsRooted() => myDgsmItem.IsRooted;

	public void ComputeContentId()
	{
		this.ContentId = ProcessScanner.ParseAddress(myDefaultKey);
	}

	public void RefreshOnUiThread()
	{
		if (this.dataValue.TryUpdate(this.ContentId))
		{
			Application.Current?.Dispatcher?.BeginInvoke(new Action(this.NotifyValueChanged));
		}
	}

	internal string GetStableId()
	{
		if (this.CachedId != null) return this.CachedId;

		Guid guid = new Guid(MD5.HashData(Encoding.Unicode.GetBytes(this.Group + this.Description)));
		this.CachedId = guid.ToString();

		return CachedId; 
	}
	public void WriteJson(ref Utf8JsonWriter json)
	{
		json.WriteStartObject();
		json.WriteString("UniqueVarID", GetStableId());
		json.WriteString("Group", Group);
		json.WriteString("Description", Description);
		json.WriteString("Tooltip", ToolTip);
		json.WriteBoolean("CanBeFrozen", CanBeFrozen);
		json.WriteBoolean("IsFrozen", IsFrozen);
		if ( DisplayType==DisplayKind.ComboBox)
		{
			KeyValuePair<string, string> kvp;
			json.WriteString("DisplayType", "ComboBox");
			json.WriteStartObject("ComboBoxValues");
			foreach (KeyValuePair<string,string> k in ComboBoxValues)
			{
				kvp = k; 
				json.WriteString( kvp.Key, kvp.Value);
			}
			json.WriteEndObject();
		}
		if(DisplayType == DisplayKind.Button)
		{
			json.WriteString("DisplayType", "Button");
		}
		json.WriteString("Value",Value);
		json.WriteEndObject();
	}

	private void NotifyValueChanged()
	{
		this.OnPropertyChanged("Value");
	}

	private readonly EditorItemData myDgsmItem;

	internal string[] Options;

	private readonly LuaMemoryBinding dataValue;

	private readonly Dictionary<string, string> comboBoxValues = new();

	internal long ContentId;
	private DataType _type;
	private bool isFrozen= false;
	private readonly string myDefaultKey;

	internal string CachedId;
}
