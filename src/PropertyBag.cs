/*
 * A settings bag that keeps explicit values per key and falls back to the key's own default for
 * any key that has no stored value.
 */
using System;
using System.Collections.Generic;

public sealed class PropertyBag : ICloneable
{
    private Dictionary<SettingKey, object> _settingValues;

    public PropertyBag()
    {
        _settingValues = new Dictionary<SettingKey, object>();
    }

    /// <summary>
    /// Builds a new dictionary holding the same keys and value references, so adding or removing
    /// entries in a copy leaves the original untouched, while shared mutable values are still
    /// shared.
    /// </summary>
    private PropertyBag(Dictionary<SettingKey, object> settingValues)
    {
        _settingValues = new Dictionary<SettingKey, object>(settingValues);
    }

    public PropertyBag Copy()
    {
        return new PropertyBag(_settingValues);
    }

    public object GetValue(SettingKey setting)
    {
        Guards.RequireNotNull(Checker.Create(), setting, nameof(setting));
        object value;
        // A stored value is returned, even a null one; only a missing key falls back to
        // setting.GetValue().
        return _settingValues.TryGetValue(setting, out value) ? value : setting.GetValue();
    }

    object ICloneable.Clone()
    {
        return Copy();
    }
}
