/*
 * Holds one fixed group of WPF routed commands and four command-set objects, created once and
 * handed to every caller so that menus, buttons and key gestures bound to the same slot all raise
 * the same command. Each command gets its Name from ResourceLookup.aadk and records
 * CommandRegistry as its owner type. A routed command does no work itself; the action runs
 * wherever a CommandBinding for it sits on the element route. Slots are exposed either as
 * read-only properties or as Get methods, and both kinds return the stored instance. The static
 * field initializers run once, in declaration order, before any field is read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO.Pipes;
using System.Security.Cryptography;
using System.Text.Json;
using System.Xml.Serialization;
using System.Windows.Threading;
using System.Runtime;
using Microsoft.Win32;
using System.Buffers;
using System.Buffers.Text;
using System.Runtime.Intrinsics;
using System.Security.AccessControl;
using System.ComponentModel.DataAnnotations;
using System.Collections.Concurrent;
using System.Reflection.PortableExecutable;
using System.Windows.Controls.Primitives;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net.Http;
using System.Reflection.Emit;
using System.Linq.Expressions;
using System.Net.Sockets;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace App.Trainers
{
    /// <summary>
    /// Its only state is readonly static fields, so every reference taken from it stays the same
    /// object for the life of the process. WPF matches a CommandBinding to the command being
    /// executed, so bindings made in different windows against one slot all respond to it.
    /// </summary>
    public static class CommandRegistry
    {
        #region Fields

        /// <summary>
        /// Each slot calls the RoutedCommand constructor with the string returned by aadk as Name
        /// and CommandRegistry as OwnerType. Changing the number passed in changes the Name that
        /// menus or tooling may read. This constructor attaches no input gestures, so keyboard
        /// shortcuts must be added where the command is bound.
        /// </summary>
        private static readonly RoutedCommand _commandSlot01 = new RoutedCommand(ResourceLookup.aadk(1410853041), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot02 = new RoutedCommand(ResourceLookup.aadk(1410829703), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot03 = new RoutedCommand(ResourceLookup.aadk(1410853054), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot04 = new RoutedCommand(ResourceLookup.aadk(1410853035), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot05 = new RoutedCommand(ResourceLookup.aadk(1410853085), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot06 = new RoutedCommand(ResourceLookup.aadk(1410853070), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot07 = new RoutedCommand(ResourceLookup.aadk(1410853115), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot08 = new RoutedCommand(ResourceLookup.aadk(1410853097), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot09 = new RoutedCommand(ResourceLookup.aadk(1410832682), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot10 = new RoutedCommand(ResourceLookup.aadk(1410853655), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot11 = new RoutedCommand(ResourceLookup.aadk(1410848017), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot12 = new RoutedCommand(ResourceLookup.aadk(1410853634), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot13 = new RoutedCommand(ResourceLookup.aadk(1410757213), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot14 = new RoutedCommand(ResourceLookup.aadk(1410854892), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot15 = new RoutedCommand(ResourceLookup.aadk(1410836944), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot16 = new RoutedCommand(ResourceLookup.aadk(1410834104), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot17 = new RoutedCommand(ResourceLookup.aadk(1410829732), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot18 = new RoutedCommand(ResourceLookup.aadk(1410853646), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot19 = new RoutedCommand(ResourceLookup.aadk(1410853695), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot20 = new RoutedCommand(ResourceLookup.aadk(1410853674), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot21 = new RoutedCommand(ResourceLookup.aadk(1410853717), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot22 = new RoutedCommand(ResourceLookup.aadk(1410853696), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot23 = new RoutedCommand(ResourceLookup.aadk(1410853705), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot24 = new RoutedCommand(ResourceLookup.aadk(1410853746), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot25 = new RoutedCommand(ResourceLookup.aadk(1410853757), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot26 = new RoutedCommand(ResourceLookup.aadk(1410853742), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot27 = new RoutedCommand(ResourceLookup.aadk(1410853761), typeof(CommandRegistry));
        private static readonly RoutedCommand _commandSlot28 = new RoutedCommand(ResourceLookup.aadk(1410853812), typeof(CommandRegistry));
        /// <summary>
        /// These four are created after slots 01 to 28 and before slots 29 and 30, because static
        /// initializers run in textual order. A constructor in any of these sets that read slot 29
        /// or 30 through this class would still see null. Each set is built exactly once.
        /// </summary>
        private static readonly FirstCommandSet _firstCommandSet = new FirstCommandSet();
        private static readonly SecondCommandSet _secondCommandSet = new SecondCommandSet();
        private static readonly ThirdCommandSet _thirdCommandSet = new ThirdCommandSet();
        private static readonly FourthCommandSet _fourthCommandSet = new FourthCommandSet();
        /// <summary>
        /// The fully qualified type name names the same RoutedCommand type that the other slots
        /// use, so these two behave like the rest.
        /// </summary>
        private static readonly System.Windows.Input.RoutedCommand _commandSlot29 = new RoutedCommand(ResourceLookup.aadk(1410853796), typeof(CommandRegistry));
        private static readonly System.Windows.Input.RoutedCommand _commandSlot30 = new RoutedCommand(ResourceLookup.aadk(1410853849), typeof(CommandRegistry));

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Because it is a static property, markup can reach it with x:Static, and code can reach
        /// it directly.
        /// </summary>
        public static RoutedCommand CommandSlot01
        {
            get { return _commandSlot01; }
        }

        public static RoutedCommand CommandSlot02
        {
            get { return _commandSlot02; }
        }

        public static RoutedCommand CommandSlot03
        {
            get { return _commandSlot03; }
        }

        public static RoutedCommand CommandSlot04
        {
            get { return _commandSlot04; }
        }

        public static RoutedCommand CommandSlot05
        {
            get { return _commandSlot05; }
        }

        public static RoutedCommand CommandSlot06
        {
            get { return _commandSlot06; }
        }

        public static RoutedCommand CommandSlot07
        {
            get { return _commandSlot07; }
        }

        public static RoutedCommand CommandSlot08
        {
            get { return _commandSlot08; }
        }

        public static RoutedCommand CommandSlot09
        {
            get { return _commandSlot09; }
        }

        public static RoutedCommand CommandSlot10
        {
            get { return _commandSlot10; }
        }

        public static RoutedCommand CommandSlot11
        {
            get { return _commandSlot11; }
        }

        public static RoutedCommand CommandSlot12
        {
            get { return _commandSlot12; }
        }

        public static RoutedCommand CommandSlot13
        {
            get { return _commandSlot13; }
        }

        public static RoutedCommand CommandSlot14
        {
            get { return _commandSlot14; }
        }

        /// <summary>
        /// Slots 15 and 16, like slots 22 to 30, are exposed as methods rather than properties.
        /// x:Static resolves only fields and properties, so markup cannot reach these through the
        /// public members. They have to be wired from code, for example with a CommandBinding added
        /// in code-behind.
        /// </summary>
        public static RoutedCommand GetCommandSlot15()
        {
            return _commandSlot15;
        }

        public static RoutedCommand GetCommandSlot16()
        {
            return _commandSlot16;
        }

        /// <summary>
        /// Slots 17 to 21 return to the property form, so markup can reference them with x:Static.
        /// </summary>
        public static RoutedCommand CommandSlot17
        {
            get { return _commandSlot17; }
        }

        public static RoutedCommand CommandSlot18
        {
            get { return _commandSlot18; }
        }

        public static RoutedCommand CommandSlot19
        {
            get { return _commandSlot19; }
        }

        public static RoutedCommand CommandSlot20
        {
            get { return _commandSlot20; }
        }

        public static RoutedCommand CommandSlot21
        {
            get { return _commandSlot21; }
        }

        /// <summary>
        /// The method form runs through slot 28. Every call returns the instance made during type
        /// initialization and never constructs a new command.
        /// </summary>
        public static RoutedCommand GetCommandSlot22()
        {
            return _commandSlot22;
        }

        public static RoutedCommand GetCommandSlot23()
        {
            return _commandSlot23;
        }

        public static RoutedCommand GetCommandSlot24()
        {
            return _commandSlot24;
        }

        public static RoutedCommand GetCommandSlot25()
        {
            return _commandSlot25;
        }

        public static RoutedCommand GetCommandSlot26()
        {
            return _commandSlot26;
        }

        public static RoutedCommand GetCommandSlot27()
        {
            return _commandSlot27;
        }

        public static RoutedCommand GetCommandSlot28()
        {
            return _commandSlot28;
        }

        /// <summary>
        /// Returns the value stored in the readonly field during type initialization. Repeated
        /// calls hand back the same stored value and create no new set.
        /// </summary>
        public static FirstCommandSet GetFirstCommandSet()
        {
            return _firstCommandSet;
        }

        public static SecondCommandSet GetSecondCommandSet()
        {
            return _secondCommandSet;
        }

        public static ThirdCommandSet GetThirdCommandSet()
        {
            return _thirdCommandSet;
        }

        public static FourthCommandSet GetFourthCommandSet()
        {
            return _fourthCommandSet;
        }

        /// <summary>
        /// Slots 29 and 30 are initialized last, after the four command sets, and like the other
        /// method-form slots they are reached only from code.
        /// </summary>
        public static System.Windows.Input.RoutedCommand GetCommandSlot29()
        {
            return _commandSlot29;
        }

        public static System.Windows.Input.RoutedCommand GetCommandSlot30()
        {
            return _commandSlot30;
        }

        #endregion Public Properties


    }
}
