using App;
using HandyControl.Tools.Interop;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

internal sealed class ReferenceScope : DisposableBase
{
    private readonly SharedResource resource;

    public ReferenceScope(SharedResource owner)
    {
        resource = owner;
        resource.ReferenceCount++;
    }

    protected override void ReleaseManaged()
    {
        resource.ReferenceCount--;
        if (resource.ReferenceCount == 0)
        {
            resource.ReleaseResources();
        }
    }
}

internal sealed class OperandLoadEmitter : EmitterBase
{
    private readonly Register2 baseRegister;

    private readonly OpCode code32;

    private readonly OpCode code64;

    public OperandLoadEmitter(Register2 baseRegister, OpCode code32, OpCode code64)
    {
        this.baseRegister = baseRegister;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if ((state.Flags & OperandFlags.W) != 0)
        {
            writer.SetCode(code64);
            writer.SetOp0Register((Register2)(int)(state.Reg + state.ExtraRegisterBase + (uint)Register2.RAX));
        }
        else
        {
            writer.SetCode(code32);
            writer.SetOp0Register((Register2)(int)(state.Reg + state.ExtraRegisterBase + (uint)Register2.EAX));
        }
        if (state.Mod == 3)
        {
            writer.SetOp1Register((Register2)(int)(state.Rm + state.ExtraBaseRegisterBase + (uint)baseRegister));
        }
        else
        {
            writer.SetOp1Kind(Opcode.Memory);
            context.ReadOpMem(ref writer);
        }
    }
}

internal sealed class IndexedOperandEmitter : EmitterBase
{
    private readonly Register2 baseRegister;

    private readonly OpCode code32;

    private readonly OpCode code64;

    public IndexedOperandEmitter(Register2 baseRegister, OpCode code32, OpCode code64)
    {
        this.baseRegister = baseRegister;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        Register2 rmBase;
        if ((state.Flags & OperandFlags.W) != 0)
        {
            writer.SetCode(code64);
            rmBase = Register2.RAX;
        }
        else
        {
            writer.SetCode(code32);
            rmBase = Register2.EAX;
        }
        writer.SetOp0Register((Register2)(int)(state.Reg + state.ExtraRegisterBase + (uint)baseRegister));
        if (state.Mod == 3)
        {
            writer.SetOp1Register((Register2)(int)(state.Rm + state.ExtraBaseRegisterBase + (uint)rmBase));
        }
        else
        {
            writer.SetOp1Kind(Opcode.Memory);
            context.ReadOpMem(ref writer);
        }
        writer.SetOp2Kind(Opcode.Immediate8);
        writer.SetImmediate8(context.ReadByte());
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TextBuilderWriter : InstructionWriter
{
    private readonly System.Text.StringBuilder builder;

    public TextBuilderWriter()
    {
        builder = new System.Text.StringBuilder();
    }

    public TextBuilderWriter(System.Text.StringBuilder sb)
    {
        if (sb == null)
        {
            ThrowHelpers.ThrowArgumentNull9();
        }
        builder = sb;
    }

    public override void WriteStringOperand(string text, OpCode2 kind)
    {
        builder.Append(text);
    }

    public void Reset()
    {
        builder.Length = 0;
    }

    public string Flush()
    {
        string result = ToString();
        Reset();
        return result;
    }

    public override string ToString()
    {
        return builder.ToString();
    }
}

public sealed class ItemListRecord : OwnedScope
{
    public static readonly RecordKind[] KindCodes = new RecordKind[1] { RecordKind.MethodList };

    private IReadOnlyList<RecordItem> items;

    public IReadOnlyList<RecordItem> GetItems()
    {
        return items;
    }

    private void SetItems(IReadOnlyList<RecordItem> value)
    {
        items = value;
    }

    public static ItemListRecord Read(Source source, RecordKind kind, uint length)
    {
        long num = source.Position + length;
        List<RecordItem> list = new List<RecordItem>();
        while (source.Position < num)
        {
            list.Add(RecordItem.Read(source, RecordKind.OneMethod, true));
        }
        ItemListRecord record = new ItemListRecord();
        record.SetOwner(kind);
        record.SetItems(list);
        return record;
    }
}

internal sealed class WorkAreaFinder
{
    internal static void GetWorkArea(Rect bounds, out Rect visibleArea, out Rect workArea)
    {
        GetWorkArea(new InteropValues.RECT(bounds), out var rectangle, out var rectangle2);
        visibleArea = new Rect(rectangle.Position, rectangle.Size);
        workArea = new Rect(rectangle2.Position, rectangle2.Size);
    }

    private static unsafe void GetWorkArea(InteropValues.RECT bounds, out InteropValues.RECT visibleArea, out InteropValues.RECT workArea)
    {
        List<InteropValues.RECT> monitors = new List<InteropValues.RECT>();
        NativeMethods3.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, new InteropValues.MonitorEnumProc(delegate (IntPtr monitor, IntPtr hdc, ref InteropValues.RECT monitorRect, IntPtr data)
        {
            InteropValues.MONITORINFO monitorInfo = default(InteropValues.MONITORINFO);
            int num = sizeof(InteropValues.MONITORINFO);
            monitorInfo.cbSize = (uint)num;
            NativeMethods3.GetMonitorInfo(monitor, ref monitorInfo);
            monitors.Add(monitorInfo.rcWork);
            return true;
        }), IntPtr.Zero);
        long largest = 0L;
        visibleArea = new InteropValues.RECT
        {
            Left = 0,
            Right = 0,
            Top = 0,
            Bottom = 0
        };
        workArea = new InteropValues.RECT
        {
            Left = 0,
            Right = 0,
            Top = 0,
            Bottom = 0
        };
        foreach (InteropValues.RECT monitorArea in monitors)
        {
            InteropValues.RECT rectangle3 = monitorArea;
            NativeMethods3.IntersectRect(out var intersection, ref rectangle3, ref bounds);
            long area = intersection.Width * intersection.Height;
            if (area > largest)
            {
                visibleArea = intersection;
                workArea = monitorArea;
                largest = area;
            }
        }
    }
}

public sealed class KeyBindingService
{
    private static ObservableCollection<KeyBinding> bindings;

    private static readonly Dictionary<string, KeyBinding> bindingMap;

    public static readonly DependencyProperty HostProperty;

    public static readonly DependencyProperty KeyBindingsProperty;

    static KeyBindingService()
    {
        bindingMap = new Dictionary<string, KeyBinding>();
        HostProperty = DependencyProperty.RegisterAttached(StringTable2.Get(-1980233599), typeof(bool), typeof(KeyBindingService), new PropertyMetadata(Defaults.FalseBox, OnHostChanged));
        KeyBindingsProperty = DependencyProperty.RegisterAttached(StringTable2.Get(-1980233580), typeof(ObservableCollection<KeyBinding>), typeof(KeyBindingService), new PropertyMetadata(new ObservableCollection<KeyBinding>()));
        KeyboardHook.AddKeyDown(OnKeyDown);
    }

    private static void OnKeyDown(object sender, KeyboardHookEventArgs e)
    {
        HandleKey(e.Key);
    }

    private static void HandleKey(Key key)
    {
        if (IsModifierKey(key))
        {
            return;
        }
        ModifierKeys modifiers = Keyboard.Modifiers;
        Execute((modifiers != ModifierKeys.None) ? (modifiers.ToString() + StringTable2.Get(-1980134379) + key) : key.ToString());
    }

    private static void Execute(string gesture)
    {
        if (string.IsNullOrEmpty(gesture))
        {
            return;
        }
        if (bindingMap.ContainsKey(gesture))
        {
            KeyBinding keyBinding = bindingMap[gesture];
            ICommand command = keyBinding.Command;
            if (command != null && command.CanExecute(keyBinding.CommandParameter))
            {
                command.Execute(keyBinding.CommandParameter);
            }
        }
    }

    private static bool IsModifierKey(Key key)
    {
        if (key == Key.LeftCtrl || key == Key.LeftAlt || key == Key.LeftShift)
        {
            return true;
        }
        if (key == Key.LWin || key == Key.RightCtrl || key == Key.RightAlt || key == Key.RightShift || key == Key.RWin)
        {
            return true;
        }
        return false;
    }

    public static void Load(List<KeyBinding> list)
    {
        bindingMap.Clear();
        if (list == null)
        {
            return;
        }
        bindings = new ObservableCollection<KeyBinding>(list);
        if (bindings.Count == 0)
        {
            return;
        }
        Register(bindings);
        KeyboardHook.Start();
    }

    private static void Register(IEnumerable<KeyBinding> items)
    {
        foreach (KeyBinding binding in items)
        {
            if (binding.Key == Key.None)
            {
                continue;
            }
            if (binding.Modifiers == ModifierKeys.None)
            {
                bindingMap[binding.Key.ToString()] = binding;
                continue;
            }
            string gesture = binding.Modifiers.ToString() + StringTable2.Get(-1980134379) + binding.Key.ToString();
            bindingMap[gesture] = binding;
        }
    }

    private static void OnHostChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (DesignModeDetector.IsInDesignMode())
        {
            return;
        }
        if (bindings != null)
        {
            bindings.CollectionChanged -= OnBindingsChanged;
        }
        bindings = GetKeyBindings(d);
        if (bindings != null)
        {
            bindings.CollectionChanged += OnBindingsChanged;
        }
    }

    private static void OnBindingsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        Register(bindings);
        KeyboardHook.Start();
    }

    public static void SetHost(DependencyObject element, bool value)
    {
        element.SetValue(HostProperty, value);
    }

    public static bool GetHost(DependencyObject element)
    {
        return (bool)element.GetValue(HostProperty);
    }

    public static void SetKeyBindings(DependencyObject element, ObservableCollection<KeyBinding> value)
    {
        element.SetValue(KeyBindingsProperty, value);
    }

    public static ObservableCollection<KeyBinding> GetKeyBindings(DependencyObject element)
    {
        return (ObservableCollection<KeyBinding>)element.GetValue(KeyBindingsProperty);
    }
}

internal sealed class SymbolRemapper : ByteFilterBase
{
    private readonly SymbolRef symbol;

    private readonly BlockFlags flags;

    public SymbolRemapper(string name, BlockFlags flags)
    {
        symbol = new SymbolRef(name);
        this.flags = flags;
    }

    public override void Convert(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
    {
        operands = new InstructionOperands(symbol, in writer, flags);
        if (53 <= operands.Size0 && operands.Size0 <= 68)
        {
            operands.Size0 = (byte)(operands.Size0 - 53 + 37);
        }
        if (53 <= operands.Size1 && operands.Size1 <= 68)
        {
            operands.Size1 = (byte)(operands.Size1 - 53 + 37);
        }
        if (53 <= operands.Size2 && operands.Size2 <= 68)
        {
            operands.Size2 = (byte)(operands.Size2 - 53 + 37);
        }
    }
}

internal sealed class DefaultEncoder : ByteFilterBase
{
    private readonly SymbolRef symbol;

    public DefaultEncoder(string name)
    {
        symbol = new SymbolRef(name);
    }

    public override void Convert(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
    {
        operands = default(InstructionOperands);
        operands.Context = symbol;
        operands.OperandCount = 1;
        operands.FirstRegister = ByteOperand.Special;
        operands.Index0 = -3;
    }
}

public abstract class ProviderBase
{
    protected abstract WrappedStream CreateCore(PropertyBag properties);

    public abstract string GetName();

    public WrappedStream Get()
    {
        return Get(null);
    }

    public WrappedStream Get(PropertyBag properties)
    {
        if (properties == null)
        {
            properties = new PropertyBag();
        }
        return CreateTracked(properties);
    }

    protected virtual WrappedStream CreateTracked(PropertyBag properties)
    {
        bool flag = (bool)properties.GetValue(SettingKey.GetDefault());
        ResourceTracker tracker = null;
        if (flag)
        {
            string text = GetTrackingName(properties);
            tracker = new ResourceTracker(this, text, properties);
            tracker.Start();
        }
        WrappedStream result;
        try
        {
            result = CreateCore(properties);
            if (flag)
            {
                result.AddDisposed(delegate
                {
                    tracker.Stop();
                });
                tracker.AddExpired(delegate
                {
                    result.OnClosing();
                    TraceLog.Trace(StringTable2.Get(-1980129024));
                });
            }
        }
        catch
        {
            if (flag)
            {
                tracker.Stop();
            }
            throw;
        }
        return result;
    }

    protected virtual string GetTrackingName(PropertyBag properties)
    {
        return GetName();
    }

    public bool TryGet(PropertyBag properties, out WrappedStream stream)
    {
        return TryGet(properties, out stream, out var _);
    }

    public bool TryGet(PropertyBag properties, out WrappedStream stream, out Exception exception)
    {
        try
        {
            stream = Get(properties);
            exception = null;
            return true;
        }
        catch (Exception e)
        {
            stream = null;
            exception = e;
            return false;
        }
    }

    public virtual bool Supports(Guid id)
    {
        return false;
    }
}

internal sealed class IndirectOperandEmitter : EmitterBase
{
    private readonly Register2 baseRegister;

    private readonly OpCode code;

    private readonly OperandSize tupleType;

    private readonly bool canBroadcast;

    public IndirectOperandEmitter(Register2 baseRegister, OpCode code, OperandSize tupleType, bool canBroadcast)
    {
        this.baseRegister = baseRegister;
        this.code = code;
        this.tupleType = tupleType;
        this.canBroadcast = canBroadcast;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if ((((uint)(state.Flags & OperandFlags.ZeroMasking) | state.ExtraRegisterBase | state.ExtraRegisterBaseEvex) & context.InvalidCheckMask) != 0)
        {
            context.SetInvalidInstruction();
        }
        writer.SetCode(code);
        writer.SetOp0Register((Register2)(int)(state.Reg + 173u));
        writer.SetOp1Register((Register2)(int)(state.Vvvv + (uint)baseRegister));
        if (state.Mod == 3)
        {
            writer.SetOp2Register((Register2)(int)(state.Rm + state.ExtraBaseRegisterBaseEvex + (uint)baseRegister));
            if ((state.Flags & OperandFlags.Broadcast) != 0)
            {
                writer.SetSuppressAllExceptions();
            }
        }
        else
        {
            writer.SetOp2Kind(Opcode.Memory);
            if ((state.Flags & OperandFlags.Broadcast) != 0)
            {
                if (canBroadcast)
                {
                    writer.SetIsBroadcast();
                }
                else if (context.InvalidCheckMask != 0)
                {
                    context.SetInvalidInstruction();
                }
            }
            context.ReadOpMem(ref writer, tupleType);
        }
        writer.SetOp3Kind(Opcode.Immediate8);
        writer.SetImmediate8(context.ReadByte());
    }
}

internal sealed class RegisterSymbolNameProvider : OperationBase
{
    public override PluginRegistry.CommandId GetCommandId()
    {
        return PluginRegistry.CommandId.registersymbol;
    }

    public override string Name => GetCommandId().ToString();
}

public readonly struct OperandSpec
{
    public readonly Register2 Segment;

    public readonly Register2 Base;

    public readonly Register2 Index;

    public readonly int Scale;

    public readonly long Displacement;

    public readonly int Size;

    public readonly bool IsWide;

    public OperandSpec(Register2 baseRegister, Register2 indexRegister, int scale, long displacement, int size, bool isWide, Register2 segment)
    {
        Base = baseRegister;
        Index = indexRegister;
        Scale = scale;
        Displacement = displacement;
        Size = size;
        IsWide = isWide;
        Segment = segment;
    }

    public OperandSpec(Register2 baseRegister, Register2 indexRegister, int scale, bool isWide, Register2 segment)
    {
        Base = baseRegister;
        Index = indexRegister;
        Scale = scale;
        Displacement = 0L;
        Size = 0;
        IsWide = isWide;
        Segment = segment;
    }

    public OperandSpec(Register2 baseRegister, long displacement, int size, bool isWide, Register2 segment)
    {
        Base = baseRegister;
        Index = Register2.None;
        Scale = 1;
        Displacement = displacement;
        Size = size;
        IsWide = isWide;
        Segment = segment;
    }

    public OperandSpec(Register2 indexRegister, int scale, long displacement, int size, bool isWide, Register2 segment)
    {
        Base = Register2.None;
        Index = indexRegister;
        Scale = scale;
        Displacement = displacement;
        Size = size;
        IsWide = isWide;
        Segment = segment;
    }

    public OperandSpec(Register2 baseRegister, long displacement, bool isWide, Register2 segment)
    {
        Base = baseRegister;
        Index = Register2.None;
        Scale = 1;
        Displacement = displacement;
        Size = 1;
        IsWide = isWide;
        Segment = segment;
    }

    public OperandSpec(Register2 baseRegister, Register2 indexRegister, int scale, long displacement, int size)
    {
        Base = baseRegister;
        Index = indexRegister;
        Scale = scale;
        Displacement = displacement;
        Size = size;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 baseRegister, Register2 indexRegister, int scale)
    {
        Base = baseRegister;
        Index = indexRegister;
        Scale = scale;
        Displacement = 0L;
        Size = 0;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 baseRegister, Register2 indexRegister)
    {
        Base = baseRegister;
        Index = indexRegister;
        Scale = 1;
        Displacement = 0L;
        Size = 0;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 baseRegister, long displacement, int size)
    {
        Base = baseRegister;
        Index = Register2.None;
        Scale = 1;
        Displacement = displacement;
        Size = size;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 indexRegister, int scale, long displacement, int size)
    {
        Base = Register2.None;
        Index = indexRegister;
        Scale = scale;
        Displacement = displacement;
        Size = size;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 baseRegister, long displacement)
    {
        Base = baseRegister;
        Index = Register2.None;
        Scale = 1;
        Displacement = displacement;
        Size = 1;
        IsWide = false;
        Segment = Register2.None;
    }

    public OperandSpec(Register2 baseRegister)
    {
        Base = baseRegister;
        Index = Register2.None;
        Scale = 1;
        Displacement = 0L;
        Size = 0;
        IsWide = false;
        Segment = Register2.None;
    }
}

internal sealed class IndirectCallEmitter : EmitterBase
{
    private readonly OpCode code;

    public IndirectCallEmitter(OpCode code)
    {
        this.code = code;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (state.Reg > 3 || (state.ExtraRegisterBase & context.InvalidCheckMask) != 0)
        {
            context.SetInvalidInstruction();
        }
        writer.SetCode(code);
        writer.SetOp0Register((Register2)(int)(state.Reg + 181u));
        writer.SetOp1Kind(Opcode.Memory);
        context.ReadOpMemMpx(ref writer);
        if (context.InvalidCheckMask != 0 && writer.GetMemoryBase() == Register2.RIP)
        {
            context.SetInvalidInstruction();
        }
    }
}
