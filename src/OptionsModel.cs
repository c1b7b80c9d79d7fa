using System.Collections.Generic;

public sealed class OptionsModel
{
    private string description;
    private string label;
    private bool enabled;
    private bool visible;
    private TemplateModel kind;
    internal List<ScriptSymbol> Items = new List<ScriptSymbol>();

    public OptionsModel()
    {
    }

    private void OnPropertyChanged(string propertyName)
    {
    }

    [System.Text.Json.Serialization.JsonPropertyName(";,,.;,.;,;;,,,,;,..,,;,,..,;,;")]
    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            if (value == description)
            {
                return;
            }
            description = value;
            OnPropertyChanged(StringTable2.GetString(-1980106505));
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName(";..;..;.;.,;.;;.,;;..;..;;,,,,")]
    public string Label
    {
        get
        {
            return label;
        }
        set
        {
            if (value == label)
            {
                return;
            }
            label = value;
            OnPropertyChanged(StringTable2.GetString(-1980207963));
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName(",;,,,.,..,;;,;.,,;.,;;;.;,;.;,")]
    public bool Enabled
    {
        get
        {
            return enabled;
        }
        set
        {
            if (value == enabled)
            {
                return;
            }
            enabled = value;
            OnPropertyChanged(StringTable2.GetString(-1980207949));
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName("......;.,.,.,,.,,..,;.,.;..;..")]
    public bool Visible
    {
        get
        {
            return visible;
        }
        set
        {
            if (value == visible)
            {
                return;
            }
            visible = value;
            OnPropertyChanged(StringTable2.GetString(-1980208044));
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName(";....,.,.;..;,,.,,,.,,;.,..;;,")]
    public TemplateModel Kind
    {
        get
        {
            return kind;
        }
        set
        {
            if (value == kind)
            {
                return;
            }
            kind = value;
            OnPropertyChanged(StringTable2.GetString(-1980207812));
        }
    }
}
