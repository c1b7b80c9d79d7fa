internal struct OrientedSize
{
    private readonly System.Windows.Controls.Orientation orientation;
    private double majorSize;
    private double minorSize;

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation, double width, double height)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
        this.SetMainAxisSize(width);
        this.SetCrossAxisSize(height);
    }

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    /// <param name="size">A structure that represents the width and height.</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation, System.Windows.Size size)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
        this.SetMainAxisSize(size.Width);
        this.SetCrossAxisSize(size.Height);
    }

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
    }

    /// <summary>Returns a <see cref="System.Windows.Size" /> made of the major and minor measurements.</summary>
    public System.Windows.Size ToSize()
    {
        System.Windows.Size result = new System.Windows.Size(this.GetMajorSize(), this.GetMinorSize());
        return result;
    }

    /// <summary>Gets the value of the width in horizontal context or height in vertical context.</summary>
    public readonly double GetMajorSize()
    {
        return this.majorSize;
    }

    /// <summary>Sets the value of the width in horizontal context or height in vertical context.</summary>
    public void SetMajorSize(double value)
    {
        majorSize = value;
    }

    /// <summary>Gets the value of the height in horizontal context or width in vertical context.</summary>
    public readonly double GetMinorSize()
    {
        return this.minorSize;
    }

    /// <summary>Sets the value of the height in horizontal context or width in vertical context.</summary>
    public void SetMinorSize(double value)
    {
        minorSize = value;
    }

    public double GetMainAxisSize()
    {
        return this.orientation == System.Windows.Controls.Orientation.Horizontal ? this.GetMajorSize() : this.GetMinorSize();
    }

    private void SetMainAxisSize(double value)
    {
        if (orientation == System.Windows.Controls.Orientation.Horizontal)
        {
            this.SetMajorSize(value);
            return;
        }

        this.SetMinorSize(value);
    }

    public double GetCrossAxisSize()
    {
        return this.orientation == System.Windows.Controls.Orientation.Horizontal ? this.GetMinorSize() : this.GetMajorSize();
    }

    private void SetCrossAxisSize(double value)
    {
        if (orientation == System.Windows.Controls.Orientation.Horizontal)
            this.SetMinorSize(value);
        else
            this.SetMajorSize(value);
    }
}
