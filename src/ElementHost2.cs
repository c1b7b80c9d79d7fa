using System;
using System.Runtime.CompilerServices;
using System.Windows;

#nullable enable
public abstract class ElementHost2<TElement> : AttachableBehavior where TElement : DependencyObject
{
    protected TElement GetElement() => (TElement) this.GetAssociatedObject();

    [SpecialName]
    protected sealed override Type GetAssociatedType() => base.GetAssociatedType();
}
