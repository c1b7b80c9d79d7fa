namespace App;

using System;
using System.ComponentModel;
using System.Xaml;

public sealed partial class MilestoneValueConverter : TypeConverter {
    public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType) {
        TypeCode sourceTypeCode = Type.GetTypeCode(sourceType);
        switch (sourceTypeCode)
        {
            case TypeCode.Int16:
            case TypeCode.UInt16:
            case TypeCode.Int32:
            case TypeCode.UInt32:
            case TypeCode.Int64:
            case TypeCode.UInt64:
            case TypeCode.Single:
            case TypeCode.Double:
            case TypeCode.Decimal:
            case TypeCode.String:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Checking whether or not this type can be converted into given type.
    /// </summary>
    /// <param name="typeDescriptorContext">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
    /// <param name="destinationType">A <see cref="Type"/> that represents the type you wish to convert to.</param>
    /// <returns>True if the conversion is possible.</returns>
    public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType) {
        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
            return true;
        }

        return destinationType == typeof(string);
    }

    /// <summary>
    /// Attempts to convert a specified object to the specified type.
    /// </summary>
    /// <param name="typeDescriptorContext">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
    /// <param name="cultureInfo">The <see cref="System.Globalization.CultureInfo"/>.</param>
    /// <param name="value">The value to convert</param>
    /// <returns>And instance of the expected type.</returns>
    public override object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, System.Globalization.CultureInfo cultureInfo, object value) {
        if ((value == null)) {
            throw this.GetConvertFromException(null);
        }
        string valueAsString = (value as string);
        if ((valueAsString != null)) {
            return ReadLocalValue(valueAsString, cultureInfo);
        }
        if ((value is double)) {
            return new SpacingExtension(((int)((double)value)));
        }
        return new SpacingExtension(System.Convert.ToInt32(value, cultureInfo));
    }

    /// <summary>
    /// Attempts to convert the given value into the requested type.
    /// </summary>
    /// <param name="typeDescriptorContext">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
    /// <param name="cultureInfo">The <see cref="System.Globalization.CultureInfo"/>.</param>
    /// <param name="value">The value to convert</param>
    /// <param name="destinationType">The <see cref="Type"/> to convert the value to</param>
    /// <returns></returns>
    [System.Security.SecurityCriticalAttribute()]
    public override object ConvertTo(ITypeDescriptorContext typeDescriptorContext, System.Globalization.CultureInfo cultureInfo, object value, Type destinationType) {
        if ((value == null)) {
            throw new System.ArgumentNullException("value");
        }

        if ((destinationType == null)) {
            throw new System.ArgumentNullException("destinationType");
        }

        SpacingExtension temp = value as SpacingExtension;
        if ((temp == null))
        {
            throw new System.ArgumentException(StringTable2.Get(-1980172759));
        }
        if (destinationType == typeof(string)) {
            return WriteLocalValue(temp, cultureInfo);
        }

        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                typeof(SpacingExtension).GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int), typeof(int), typeof(int), typeof(int),}),
                new object[] { temp.GetGutter(), temp.GetMargin(), temp.GetPadding(), temp.GetIndent(), temp.GetInset(), temp.GetBorder(),});
        }

        throw new System.ArgumentException(StringTable2.Get(-1980233265));
    }

    private static string WriteLocalValue(SpacingExtension value, System.Globalization.CultureInfo cultureInfo) {
        char listSeparator = CultureHelper.GetListSeparator(cultureInfo);
        System.Text.StringBuilder resultStringBuilder = new System.Text.StringBuilder(128);
        resultStringBuilder.Append(value.GetGutter().ToString(cultureInfo));
        resultStringBuilder.Append(listSeparator);
        resultStringBuilder.Append(value.GetMargin().ToString(cultureInfo));
        resultStringBuilder.Append(listSeparator);
        var temp = value.GetPadding();
        resultStringBuilder.Append(temp.ToString(cultureInfo));
        resultStringBuilder.Append(listSeparator);
        temp = value.GetIndent();
        resultStringBuilder.Append(temp.ToString(cultureInfo));
        resultStringBuilder.Append(listSeparator);
        temp = value.GetInset();
        resultStringBuilder.Append(temp.ToString(cultureInfo));
        resultStringBuilder.Append(listSeparator);
        temp = value.GetBorder();
        resultStringBuilder.Append(temp.ToString(cultureInfo));
        return resultStringBuilder.ToString();
    }
}
