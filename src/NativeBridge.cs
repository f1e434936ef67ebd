/*
 * Calls a native library whose functions are looked up by numeric ID rather than by exported name.
 * QueryInterface turns an ID into a function pointer, and each wrapper method turns that pointer
 * into a matching private delegate and calls it. Connect obtains the native session pointer kept
 * in Handle, and almost every later call passes that pointer first, so Connect has to succeed
 * before the readers return real data. Disconnect and Close hand the pointer back. The wrappers
 * catch every exception and report failure with a sentinel: InvalidCode, InvalidValue, null, false
 * or zero. Most text results arrive as ANSI buffers that are copied into managed strings and then
 * released with Marshal.FreeBSTR.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

public sealed partial class NativeBridge
{
    /// <summary>
    /// The class's only static native import. It takes a 32-bit ID and returns a function pointer,
    /// and the wrappers treat IntPtr.Zero as "not available". The library is loaded on the first
    /// call, so a missing or unloadable occtaux.dll raises its exception inside a wrapper's try
    /// block and ends as that wrapper's sentinel. The Zero checks are needed because
    /// Marshal.GetDelegateForFunctionPointer rejects a null pointer.
    /// </summary>
    [DllImport("occtaux.dll", EntryPoint = "QueryInterface")]
    protected static extern global::System.IntPtr QueryInterface(uint p0);

    /// <summary>
    /// Native session pointer shared by all wrappers. It starts as IntPtr.Zero and is assigned only
    /// in Connect. Nearly every native call takes it as its first argument. Until Connect succeeds,
    /// those calls receive IntPtr.Zero, and what that produces is up to the native side.
    /// </summary>
    protected global::System.IntPtr Handle = global::System.IntPtr.Zero;
    /// <summary>
    /// Construction does no native work. The library is first touched when some wrapper calls
    /// QueryInterface, so load failures surface there rather than here.
    /// </summary>
    public NativeBridge()
    {
    }

    /// <summary>
    /// Failure sentinel for the int wrappers. It is static and writable, so reassigning it changes
    /// what every int wrapper returns on failure and what the IsNotInvalid* helpers compare
    /// against. The helpers narrow it at run time: with the default -1, it becomes 65535 as ushort
    /// and 255 as byte.
    /// </summary>
    public static int InvalidCode = -1;
    /// <summary>
    /// Failure sentinel for the float wrappers. A native function that really returns -1f cannot be
    /// told apart from a missing entry point or a caught exception.
    /// </summary>
    public static float InvalidValue = -1f;
    /// <summary>
    /// Holds uint.MaxValue, which is the bit pattern 0xFFFFFFFF. An unchecked cast of -1 produces
    /// the same bits, which is why (uint)InvalidCode equals this field while the defaults are
    /// unchanged.
    /// </summary>
    public static uint InvalidUIntCode = uint.MaxValue;
    /// <summary>
    /// Set once during type initialization. Converting 4294967295 to float rounds to the nearest
    /// representable value, 4294967296f. Later assignments to InvalidUIntCode do not update this
    /// field.
    /// </summary>
    public static float InvalidFloatCode = (float)InvalidUIntCode;

    /// <summary>
    /// A strict greater-than test. 0f and -0f give false, NaN gives false because every comparison
    /// with NaN is false, and positive infinity gives true.
    /// </summary>
    public bool IsPositiveFloat(float value)
    {
        return value > 0f;
    }

    /// <summary>
    /// Same rule as IsPositiveFloat, applied to double. NaN makes value &gt; 0d false, so the
    /// negation sends it to the false branch. For example, double.NaN leads to !(false), which
    /// takes the early return false; 0.5 returns true.
    /// </summary>
    public bool IsPositiveDouble(double value)
    {
        if (!(value > 0d))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Rejects just the current InvalidCode. With the default sentinel, -1 gives false while 0 and
    /// int.MinValue give true.
    /// </summary>
    public bool IsNotInvalidInt(int value)
    {
        if (value != InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reinterprets the uint as int, which under the default unchecked context keeps the bits.
    /// uint.MaxValue becomes -1 and is rejected, while 4294967294 becomes -2 and passes. Exactly
    /// one uint value fails the check.
    /// </summary>
    public bool IsNotInvalidUInt(uint value)
    {
        if ((int)value != InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// (short)InvalidCode keeps the value -1, and both sides are promoted to int before comparing.
    /// Only -1 is rejected; for example, 32767 and -32768 pass.
    /// </summary>
    public bool IsNotInvalidShort(short value)
    {
        if (value != (short)InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// (ushort)-1 wraps to 65535, so ushort.MaxValue is the single rejected value. 0 and 65534
    /// pass.
    /// </summary>
    public bool IsNotInvalidUShort(ushort value)
    {
        if (value != (ushort)InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// (sbyte)-1 stays -1. Across -128..127, only -1 is treated as invalid.
    /// </summary>
    public bool IsNotInvalidSByte(sbyte value)
    {
        if (value != (sbyte)InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// (byte)-1 wraps to 255, so byte.MaxValue is the only invalid byte. 0 through 254 all pass.
    /// </summary>
    public bool IsNotInvalidByte(byte value)
    {
        if (value != (byte)InvalidCode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Signature of the release function used by Close. It takes the session pointer and returns
    /// nothing.
    /// </summary>
    private delegate void ReleaseHandle(global::System.IntPtr p0);

    /// <summary>
    /// Resolves the open function, calls it with no arguments and stores its result in Handle. It
    /// returns true only when that result is non-zero, and then the other wrappers can use it.
    /// Repeated calls overwrite Handle; nothing here releases the previous pointer first.
    /// </summary>
    public bool Connect()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1435020049u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                // The delegate type decides how arguments and the return value cross into native
                // code. It has to match the native function's real signature, because a mismatch
                // corrupts the call instead of raising a clean error.
                OpenHandle function = (OpenHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(OpenHandle));
                Handle = function();
                if (Handle != global::System.IntPtr.Zero)
                {
                    return true;
                }
                // A zero result has already been stored in Handle above, so a failed open leaves
                // the field at IntPtr.Zero rather than at any older value.
                return false;
            }
            // When the open function is unavailable, the field is cleared, so later wrappers send
            // IntPtr.Zero rather than an earlier session pointer.
            Handle = global::System.IntPtr.Zero;
            return false;
        }
        catch (global::System.Exception ex)
        {
            // The message is read and thrown away, and the caller gets false with no detail. If
            // the exception came from the open call itself, Handle keeps whatever value it had
            // before this call.
            _ = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// Passes the current session pointer to the close function if it resolves. Every exception is
    /// swallowed and there is no return value, so callers cannot tell whether closing happened.
    /// Handle is not cleared here, so the wrappers keep sending the same pointer until Connect
    /// assigns a new one.
    /// </summary>
    public void Disconnect()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1123190245u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                CloseHandle function = (CloseHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CloseHandle));
                function(Handle);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Builds a file path beside the assembly that defines this class, plus a key string, both
    /// taken from StringTable.baa. It passes them with options to the native open-file function,
    /// which reports through errorCode and result. Returns true only when the native call returns
    /// exactly 1; any other code gives false, with errorCode and result holding whatever the native
    /// side wrote.
    /// </summary>
    public bool TryOpenFile(string name, string mode, uint options, ref int errorCode, ref int result)
    {
        try
        {
            // Finds the loaded assembly that AssemblyFinder.IsThisAssembly matches, which is the
            // one defining NativeBridge. The predicate delegate is created on first use and cached
            // in AssemblyFinder.AssemblyFilter. SingleOrDefault throws if two assemblies match and
            // yields null if none does; null then makes assembly.Location throw. Both cases end in
            // the catch below and return false.
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(AssemblyFinder.AssemblyFilter ?? (AssemblyFinder.AssemblyFilter = AssemblyFinder.Instance.IsThisAssembly));
            // GetDirectoryName strips the file name from the assembly's location, so the combined
            // path points into that assembly's folder. If Location is empty, as for an assembly
            // loaded from memory, no directory comes out, Path.Combine throws, and the method
            // returns false.
            string path = Path.Combine(Path.GetDirectoryName(assembly.Location), StringTable.baa(1344284272));
            string key = StringTable.baa(1344284235);
            global::System.IntPtr intPtr = QueryInterface(1929045493u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryOpenHandleFile function = (TryOpenHandleFile)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryOpenHandleFile));
                // options is cast to int under the default unchecked context, so values above
                // int.MaxValue arrive negative; 0x80000000 becomes -2147483648. errorCode and
                // result go by reference, so native writes reach the caller's variables even when
                // the returned code is not 1.
                int code = function(Handle, path, key, (int)options, ref errorCode, ref result);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            // With no native open function available, the method sets errorCode to 16 itself and
            // leaves result as the caller passed it.
            errorCode = 16;
            return false;
        }
        catch
        {
            // errorCode and result keep whatever values they held when the exception occurred.
            return false;
        }
    }

    /// <summary>
    /// Each delegate in this block describes one native entry point, and each wrapper picks one by
    /// type. None carries an UnmanagedFunctionPointer attribute, so the marshaler uses the
    /// platform's default calling convention. A nint return is a raw native pointer: here the
    /// session pointer, and in most others a string buffer that a text wrapper copies and frees.
    /// </summary>
    private delegate nint OpenHandle();

    /// <summary>
    /// Used by GetTextSource. Its nint result is read as an ANSI string and then freed.
    /// </summary>
    private delegate nint DuplicateHandle(global::System.IntPtr p0);

    /// <summary>
    /// Used by Disconnect. It takes the session pointer and returns nothing.
    /// </summary>
    private delegate void CloseHandle(global::System.IntPtr p0);

    /// <summary>
    /// Used by GetTextSerial. The returned pointer is copied as ANSI text and released with
    /// FreeBSTR.
    /// </summary>
    private delegate nint CloneHandle(global::System.IntPtr p0);

    /// <summary>
    /// Used by GetTextKey. Its pointer result goes through the same copy-then-free sequence as the
    /// other text readers.
    /// </summary>
    private delegate nint WrapHandle(global::System.IntPtr p0);

    /// <summary>
    /// Used by GetFloatState. The native float comes back as the method's result unchanged.
    /// </summary>
    private delegate float ReadHandleFloat(global::System.IntPtr p0);

    private delegate nint ReadHandleText(global::System.IntPtr p0);

    private delegate nint ReadHandleName(global::System.IntPtr p0);

    /// <summary>
    /// Used by GetIntByWindow. It takes the session pointer and one int and returns an int.
    /// </summary>
    private delegate int ReadHandleInt(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleLabel(global::System.IntPtr p0);

    private delegate nint ReadHandleItem(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleValue(global::System.IntPtr p0);

    /// <summary>
    /// Used by ProcessRegion. Its first parameter takes the caller's region pointer, not Handle.
    /// </summary>
    private delegate int ProcessHandleRegion(global::System.IntPtr p0, int p1, int p2, int p3);

    private delegate int ReadHandleCount(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleRatio(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleSlot(global::System.IntPtr p0, int p1);

    /// <summary>
    /// Used by FillRecord. After the session pointer and two int keys it writes one int and then
    /// six floats, in the same order as FillRecord's ref parameters.
    /// </summary>
    private delegate void FillHandleRecord(global::System.IntPtr p0, int p1, int p2, ref int p3, ref float p4, ref float p5, ref float p6, ref float p7, ref float p8, ref float p9);

    /// <summary>
    /// Used by FillFloatNonet. After two int keys it writes seven floats through the refs.
    /// </summary>
    private delegate void FillHandleMetrics(global::System.IntPtr p0, int p1, int p2, ref float p3, ref float p4, ref float p5, ref float p6, ref float p7, ref float p8, ref float p9);

    private delegate nint ReadHandleTag(global::System.IntPtr p0, int p1);

    private delegate int ReadHandlePair(global::System.IntPtr p0, int p1, ref int p2, ref int p3);

    private delegate float ReadHandleTriple(global::System.IntPtr p0, int p1, int p2, int p3);

    private delegate nint ReadHandleNote(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleBatch(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleStamp(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleSerial(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleKey(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleChunk(global::System.IntPtr p0, int p1);

    /// <summary>
    /// Used by WriteBytes. The byte array crosses as a pointer to its elements, and the signature
    /// has no length parameter, so the array's size is not passed to native code.
    /// </summary>
    private delegate int WriteHandleBytes(global::System.IntPtr p0, int p1, byte[] p2);

    private delegate int ReadHandleRange(global::System.IntPtr p0, int p1, ref int p2, ref int p3);

    private delegate float ReadHandleScale(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleLevel(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleWeight(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleOffset(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleBias(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleIndex(global::System.IntPtr p0, int p1, ref int p2);

    private delegate int TryReadHandleCode(global::System.IntPtr p0, int p1, ref int p2);

    private delegate nint ReadHandleSpan(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleSpan(global::System.IntPtr p0, int p1, ref int p2);

    private delegate int ReadHandleDepth(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandlePairText(global::System.IntPtr p0, int p1, int p2);

    private delegate float ReadHandleGain(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleGain(global::System.IntPtr p0, int p1, ref int p2);

    private delegate int ReadHandleWindow(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleMode(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleMode(global::System.IntPtr p0, int p1, ref int p2);

    private delegate int TryReadHandleFlag(global::System.IntPtr p0, int p1, ref int p2);

    private delegate nint ReadHandleFlagText(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleTripleAlt(global::System.IntPtr p0, int p1, int p2, int p3);

    private delegate float ReadHandlePairScale(global::System.IntPtr p0, int p1, int p2);

    private delegate nint ReadHandleSummary(global::System.IntPtr p0);

    /// <summary>
    /// Declares two int refs after the session pointer.
    /// </summary>
    private delegate void WriteHandleIntPair(global::System.IntPtr p0, ref int p1, ref int p2);

    /// <summary>
    /// Used by CaptureStatus. Native code writes a single int through the ref.
    /// </summary>
    private delegate void ReadHandleIntInto(global::System.IntPtr p0, ref int p1);

    private delegate nint ReadHandleDetail(global::System.IntPtr p0);

    private delegate nint ReadHandleNoteText(global::System.IntPtr p0);

    /// <summary>
    /// Used by FillFloatTriple. It writes three floats after two int keys.
    /// </summary>
    private delegate void FillHandleFloats(global::System.IntPtr p0, int p1, int p2, ref float p3, ref float p4, ref float p5);

    private delegate int ReadHandleRank(global::System.IntPtr p0, int p1, int p2);

    private delegate nint ReadHandleLink(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleAnchor(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleBounds(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleExtent(global::System.IntPtr p0, int p1);

    /// <summary>
    /// Used by FillFloatPair. Three int keys come in and two floats come out.
    /// </summary>
    private delegate void FillHandleBounds(global::System.IntPtr p0, int p1, int p2, int p3, ref float p4, ref float p5);

    private delegate nint ReadHandleCaption(global::System.IntPtr p0);

    private delegate nint ReadHandleHeader(global::System.IntPtr p0);

    private delegate float ReadHandleRate(global::System.IntPtr p0);

    private delegate int ReadHandleTotal(global::System.IntPtr p0);

    private delegate float ReadHandleAverage(global::System.IntPtr p0);

    /// <summary>
    /// Used by ReadIntAndText. p2 receives an int and p3 receives a native string pointer, which is
    /// converted and freed only when the call returns 1.
    /// </summary>
    private delegate int TryReadHandleEntry(global::System.IntPtr p0, int p1, ref int p2, ref global::System.IntPtr p3);

    /// <summary>
    /// Used by ReadTextsAndInts. It has two string-pointer outputs followed by three int outputs.
    /// </summary>
    private delegate int TryReadHandleRecord(global::System.IntPtr p0, int p1, ref global::System.IntPtr p2, ref global::System.IntPtr p3, ref int p4, ref int p5, ref int p6);

    /// <summary>
    /// Used by FillMixedValues. Four floats, then an int, then a float, in that order.
    /// </summary>
    private delegate void FillHandleSample(global::System.IntPtr p0, int p1, int p2, ref float p3, ref float p4, ref float p5, ref float p6, ref int p7, ref float p8);

    private delegate int ReadHandleSlotPair(global::System.IntPtr p0, int p1, int p2);

    /// <summary>
    /// Used by TryReadWindow. Three int keys come in; then an int, a string pointer, an int and
    /// three floats come out.
    /// </summary>
    private delegate int TryReadHandleSample(global::System.IntPtr p0, int p1, int p2, int p3, ref int p4, ref global::System.IntPtr p5, ref int p6, ref float p7, ref float p8, ref float p9);

    private delegate nint ReadHandleFooter(global::System.IntPtr p0);

    private delegate float ReadHandleRatioPair(global::System.IntPtr p0, int p1, ref int p2, ref int p3);

    private delegate nint ReadHandleTitle(global::System.IntPtr p0);

    private delegate nint ReadHandleIdentity(global::System.IntPtr p0);

    /// <summary>
    /// Used by ReadThreeTexts. Three string-pointer outputs and an int status.
    /// </summary>
    private delegate int TryReadHandleText(global::System.IntPtr p0, ref global::System.IntPtr p1, ref global::System.IntPtr p2, ref global::System.IntPtr p3);

    private delegate int ReadHandleState(global::System.IntPtr p0);

    private delegate int ReadHandleCode(global::System.IntPtr p0);

    private delegate int ReadHandleKind(global::System.IntPtr p0);

    private delegate int ReadHandleOptions(global::System.IntPtr p0);

    /// <summary>
    /// Used by FillFiveInts. Five int outputs and no key arguments.
    /// </summary>
    private delegate void FillHandleInts(global::System.IntPtr p0, ref int p1, ref int p2, ref int p3, ref int p4, ref int p5);

    private delegate int ReadHandleVersion(global::System.IntPtr p0);

    private delegate int ReadHandleLimit(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleUnsigned(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleSegment(global::System.IntPtr p0, int p1);

    private delegate int ReadHandlePriority(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleIndexValue(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleOrder(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleSection(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleSize(global::System.IntPtr p0);

    private delegate int ReadHandleLength(global::System.IntPtr p0);

    private delegate float ReadHandleQuotient(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleQuotient(global::System.IntPtr p0, int p1, ref int p2, ref int p3);

    private delegate nint ReadHandleRow(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleColumn(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleCell(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleMargin(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleGroup(global::System.IntPtr p0, int p1);

    /// <summary>
    /// Used by TryWriteRegion. Two int keys, four int refs and a byte array, returning an int
    /// status.
    /// </summary>
    private delegate int TryReadHandleBlock(global::System.IntPtr p0, int p1, int p2, ref int p3, ref int p4, ref int p5, ref int p6, byte[] p7);

    private delegate nint ReadHandleTile(global::System.IntPtr p0, int p1, int p2);

    private delegate float ReadHandleCurve(global::System.IntPtr p0, int p1, int p2);

    private delegate float ReadHandleSlope(global::System.IntPtr p0, int p1, int p2);

    private delegate int ReadHandleStep(global::System.IntPtr p0, int p1);

    private delegate int TryReadHandleTriple(global::System.IntPtr p0, int p1, ref int p2, ref int p3, ref int p4);

    private delegate nint ReadHandleBand(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleDelta(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleFlagCount(global::System.IntPtr p0);

    private delegate nint ReadHandleToken(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleHeaderText(global::System.IntPtr p0);

    private delegate nint ReadHandleFooterText(global::System.IntPtr p0);

    private delegate nint ReadHandleBody(global::System.IntPtr p0);

    private delegate nint ReadHandleTrailer(global::System.IntPtr p0);

    private delegate nint ReadHandleSubtitle(global::System.IntPtr p0);

    private delegate nint ReadHandleKeyword(global::System.IntPtr p0);

    private delegate nint ReadHandleAlias(global::System.IntPtr p0);

    /// <summary>
    /// Used by TryOpenFile. The two string parameters are marshaled as null-terminated strings with
    /// the default ANSI charset. p3 receives the options already cast to int, and p4 and p5 are the
    /// caller's errorCode and result.
    /// </summary>
    private delegate int TryOpenHandleFile(global::System.IntPtr p0, string p1, string p2, int p3, ref int p4, ref int p5);

    private delegate int ReadHandlePairFlag(global::System.IntPtr p0, int p1, int p2);

    private delegate nint ReadHandleDescription(global::System.IntPtr p0);

    private delegate int ReadHandleAccess(global::System.IntPtr p0);

    private delegate int ReadHandleRevision(global::System.IntPtr p0);

    private delegate int ReadHandleStatusCode(global::System.IntPtr p0);

    private delegate int ReadHandleErrorCode(global::System.IntPtr p0);

    private delegate int ReadHandleWarning(global::System.IntPtr p0);

    private delegate int ReadHandleAuxPair(global::System.IntPtr p0, int p1, int p2);

    /// <summary>
    /// Used by Flush. It takes the session pointer and returns nothing.
    /// </summary>
    private delegate void ResetHandle(global::System.IntPtr p0);

    /// <summary>
    /// Used by WriteWindow. Three ints go in and nothing comes back.
    /// </summary>
    private delegate void WriteHandleTriple(global::System.IntPtr p0, int p1, int p2, int p3);

    private delegate int ReadHandleOpen(global::System.IntPtr p0);

    /// <summary>
    /// Used by FillPairOutput. Three int keys are followed by two int outputs.
    /// </summary>
    private delegate void FillHandlePair(global::System.IntPtr p0, int p1, int p2, int p3, ref int p4, ref int p5);

    private delegate nint ReadHandleMarker(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleFactor(global::System.IntPtr p0, int p1, int p2);

    private delegate float ReadHandleMultiplier(global::System.IntPtr p0, int p1, int p2);

    private delegate int ReadHandleHint(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleShift(global::System.IntPtr p0, int p1, int p2);

    private delegate int ReadHandleCompare(global::System.IntPtr p0, int p1, int p2);

    private delegate int ReadHandleSelector(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleCounter(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleIdentifier(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleEstimate(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleQuery(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleFormat(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleMeasure(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleSignal(global::System.IntPtr p0);

    private delegate nint ReadHandleReport(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleParam(global::System.IntPtr p0, int p1);

    private delegate nint ReadHandleOutput(global::System.IntPtr p0, int p1);

    private delegate int ReadHandleInput(global::System.IntPtr p0, int p1);

    private delegate float ReadHandleProportion(global::System.IntPtr p0, int p1);

    [Serializable]
    private sealed partial class AssemblyFinder
    {
        /// <summary>
        /// Shared instance whose IsThisAssembly method becomes the cached filter delegate. The
        /// class keeps no per-instance state.
        /// </summary>
        public static readonly AssemblyFinder Instance = new AssemblyFinder();

        /// <summary>
        /// Assigned lazily by TryOpenFile on its first run and reused afterwards. It is a writable
        /// static, so assigning another predicate changes which assembly's folder TryOpenFile uses.
        /// Concurrent first calls may each create a delegate, but both target the same method, so
        /// the lookup gives the same result either way.
        /// </summary>
        public static Func<Assembly, bool> AssemblyFilter;

        /// <summary>
        /// Public and parameterless, so further instances can be created. Only Instance feeds the
        /// filter.
        /// </summary>
        public AssemblyFinder()
        {
        }

        /// <summary>
        /// The device files sit beside the program's own assembly.
        /// </summary>
        internal bool IsThisAssembly(Assembly assembly) => assembly == typeof(NativeBridge).Assembly;
    }

    /// <summary>
    /// Hands the session pointer to a release entry point that is separate from the one Disconnect
    /// uses. Like Disconnect, it swallows every exception and leaves Handle unchanged. This class
    /// imposes no order between Close and Disconnect.
    /// </summary>
    public void Close()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(369896472u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReleaseHandle function = (ReleaseHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReleaseHandle));
                function(Handle);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Calls the reset entry point with the current session pointer. With no result returned, a
    /// missing entry point and a completed reset look the same to the caller.
    /// </summary>
    public void Flush()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(992638548u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ResetHandle function = (ResetHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ResetHandle));
                function(Handle);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// status is passed by reference and written by native code. When the entry point is missing or
    /// the call throws, status keeps the caller's value. Presetting it to something recognizable,
    /// such as InvalidCode, is the only way to detect that case.
    /// </summary>
    public void CaptureStatus(ref int status)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3624906783u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleIntInto function = (ReadHandleIntInto)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleIntInto));
                function(Handle, ref status);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Reads one int for the whole session. InvalidCode covers both a missing entry point and an
    /// exception, and a native result of -1 looks the same.
    /// </summary>
    public int GetIntState()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3952858935u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFlagCount function = (ReadHandleFlagCount)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFlagCount));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Forwards index unchanged with the session pointer and returns the native int as is. Range
    /// checks on index, if any, happen on the native side.
    /// </summary>
    public int GetIntByIndex(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3918648099u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSelector function = (ReadHandleSelector)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSelector));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Same shape as GetIntByIndex but resolves a different ID through ReadHandleHint. A native -1
    /// cannot be told apart from failure.
    /// </summary>
    public int GetIntByKey(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4237818159u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleHint function = (ReadHandleHint)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleHint));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// One-key int reader built on ReadHandleCount. Both index and the result pass through
    /// unchanged, and failure gives InvalidCode.
    /// </summary>
    public int GetIntByCode(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2777631518u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCount function = (ReadHandleCount)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCount));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Two-key int reader. index and subIndex are passed in that order, and failure gives
    /// InvalidCode.
    /// </summary>
    public int GetIntByPair(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(973501452u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCompare function = (ReadHandleCompare)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCompare));
                return function(Handle, index, subIndex);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Unlike the other readers, it passes the caller's region pointer in the first slot where the
    /// others pass Handle, so it does not depend on Connect. It is followed by the three ints, and
    /// the native int is returned as is, or InvalidCode on failure.
    /// </summary>
    public int ProcessRegion(global::System.IntPtr region, int index, int subIndex, int item)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(608716944u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ProcessHandleRegion function = (ProcessHandleRegion)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ProcessHandleRegion));
                return function(region, index, subIndex, item);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Returns a managed copy of the native string for index. PtrToStringAnsi reads bytes up to the
    /// first zero byte and yields null for IntPtr.Zero. A null result can therefore mean that
    /// native code returned no buffer, that the entry point is missing, or that an exception
    /// occurred.
    /// </summary>
    public string GetAnsiText(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1840044889u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleQuery function = (ReadHandleQuery)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleQuery));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                // Runs after the copy above, so the managed string no longer depends on the
                // buffer. Releasing first would make PtrToStringAnsi read freed memory. FreeBSTR
                // hands the pointer to SysFreeString.
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Text reader keyed by index, with the same copy-then-free order as GetAnsiText. null covers
    /// both failures and an IntPtr.Zero result.
    /// </summary>
    public string GetAnsiLabel(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(652758480u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleMarker function = (ReadHandleMarker)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleMarker));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Copies the native string but, unlike the other text readers, does not release the returned
    /// buffer. The pointer stays in native hands, and nothing here frees it.
    /// </summary>
    public string ReadAnsiTextDirect(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2365135346u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleReport function = (ReadHandleReport)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleReport));
                global::System.IntPtr textPtr = function(Handle, index);
                return Marshal.PtrToStringAnsi(textPtr);
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader built on ReadHandleFormat. The string is copied before FreeBSTR
    /// releases the buffer, and failure gives null.
    /// </summary>
    public string GetTextByIndex(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3163126034u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFormat function = (ReadHandleFormat)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFormat));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader built on ReadHandleOutput, with the same conversion, release and
    /// null-on-failure rules as GetAnsiText.
    /// </summary>
    public string GetTextByKey(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1294768729u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleOutput function = (ReadHandleOutput)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleOutput));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed float reader. The native float is returned unchanged, and a missing entry point
    /// or an exception gives InvalidValue (-1f).
    /// </summary>
    public float GetFloatByIndex(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3882995427u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleProportion function = (ReadHandleProportion)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleProportion));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Float reader keyed by index through ReadHandleEstimate. A genuine native -1f looks like
    /// failure.
    /// </summary>
    public float GetFloatByCode(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3459488871u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleEstimate function = (ReadHandleEstimate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleEstimate));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Returns true only for a native result of exactly 1. Any other value, for example 0 or 2,
    /// gives false, as do a missing entry point and an exception.
    /// </summary>
    public bool IsPairValid(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1492038109u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandlePairFlag function = (ReadHandlePairFlag)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandlePairFlag));
                int code = function(Handle, index, subIndex);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Two-key float reader. index and subIndex are passed in order, and the native float is
    /// returned or InvalidValue on failure.
    /// </summary>
    public float GetFloatByPair(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1388225917u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleMultiplier function = (ReadHandleMultiplier)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleMultiplier));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Two-key float reader through ReadHandleFactor, with the same argument order and failure
    /// value as GetFloatByPair.
    /// </summary>
    public float GetFloatByRange(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1102873465u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFactor function = (ReadHandleFactor)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFactor));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Two-key float reader through ReadHandleShift. It returns the native float or InvalidValue.
    /// </summary>
    public float GetFloatByScale(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3581651703u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleShift function = (ReadHandleShift)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleShift));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Session-wide float reader with no key. IsPositiveFloat can screen out both the -1f sentinel
    /// and non-positive results.
    /// </summary>
    public float GetFloatState()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2528324966u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFloat function = (ReadHandleFloat)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFloat));
                return function(Handle);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleMeasure. InvalidValue on failure.
    /// </summary>
    public float GetFloatByOffset(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3585583983u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleMeasure function = (ReadHandleMeasure)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleMeasure));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// ReadHandleInput returns int, which C# widens implicitly to float. Ints beyond 16777216 in
    /// magnitude can lose precision; 16777217 becomes 16777216f. A native -1 becomes -1f, which
    /// equals InvalidValue.
    /// </summary>
    public float GetFloatByWeight(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(385101288u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleInput function = (ReadHandleInput)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleInput));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Also reads an int and widens it to float, so the precision limit of GetFloatByWeight applies
    /// here too. Failure gives InvalidValue.
    /// </summary>
    public float GetFloatByRatio(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1651950829u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleParam function = (ReadHandleParam)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleParam));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Failure gives 0 rather than InvalidCode. A zero result is ambiguous between a native 0 and a
    /// failure, and IsNotInvalidInt does not detect this case.
    /// </summary>
    public int GetIntByRatio(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1864818253u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleIdentifier function = (ReadHandleIdentifier)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleIdentifier));
                return function(Handle, index);
            }
            return 0;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Three int keys go in, and first and second are written by native code. On a missing entry
    /// point or an exception, both refs keep the caller's values and nothing signals the failure.
    /// </summary>
    public void FillPairOutput(int index, int subIndex, int item, ref int first, ref int second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3031656806u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandlePair function = (FillHandlePair)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandlePair));
                function(Handle, index, subIndex, item, ref first, ref second);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The native int is reinterpreted as uint under the default unchecked context, so -1 arrives
    /// as 4294967295. Failure gives 0u, not InvalidUIntCode.
    /// </summary>
    public uint GetUIntByIndex(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1748291689u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCounter function = (ReadHandleCounter)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCounter));
                return (uint)function(Handle, index);
            }
            return 0u;
        }
        catch
        {
            return 0u;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleRatio. InvalidValue on failure.
    /// </summary>
    public float GetFloatByKey(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1541846989u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRatio function = (ReadHandleRatio)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRatio));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Session-wide int reader with no key. It returns the native value or InvalidCode.
    /// </summary>
    public int GetIntCount()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1548400789u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleLength function = (ReadHandleLength)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleLength));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleKind, with InvalidCode on failure.
    /// </summary>
    public int GetIntSize()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1453763917u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleKind function = (ReadHandleKind)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleKind));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide float reader through ReadHandleAverage, with InvalidValue on failure.
    /// </summary>
    public float GetFloatSize()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3539969535u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleAverage function = (ReadHandleAverage)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleAverage));
                return function(Handle);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleState. It returns the native int or InvalidCode.
    /// </summary>
    public int GetIntMode()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(575554716u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleState function = (ReadHandleState)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleState));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide float reader through ReadHandleRate. It returns the native float or
    /// InvalidValue.
    /// </summary>
    public float GetFloatMode()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(118230552u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRate function = (ReadHandleRate)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRate));
                return function(Handle);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleOptions, with InvalidCode on failure.
    /// </summary>
    public int GetIntLimit()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1615249549u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleOptions function = (ReadHandleOptions)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleOptions));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleCode, with InvalidCode on failure.
    /// </summary>
    public int GetIntOffset()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1034976096u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCode function = (ReadHandleCode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCode));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleVersion. A native -1 and a failure both give -1.
    /// </summary>
    public int GetIntStatus()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1187024257u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleVersion function = (ReadHandleVersion)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleVersion));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleSize, with InvalidCode on failure.
    /// </summary>
    public int GetIntFlags()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1070497692u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSize function = (ReadHandleSize)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSize));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleTotal, with InvalidCode on failure.
    /// </summary>
    public int GetIntRevision()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(173413548u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTotal function = (ReadHandleTotal)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTotal));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide text reader. The ANSI buffer is copied, then released with FreeBSTR; null means
    /// failure or an IntPtr.Zero buffer.
    /// </summary>
    public string GetTextName()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1141671961u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleDescription function = (ReadHandleDescription)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleDescription));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleHeaderText, following the same copy-then-free
    /// order.
    /// </summary>
    public string GetTextVersion()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3578243727u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleHeaderText function = (ReadHandleHeaderText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleHeaderText));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleFooterText. It returns null when the entry point
    /// is missing or the call throws.
    /// </summary>
    public string GetTextPath()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(162272088u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFooterText function = (ReadHandleFooterText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFooterText));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleIdentity, with the same conversion and release
    /// steps.
    /// </summary>
    public string GetTextLabel()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3352006551u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleIdentity function = (ReadHandleIdentity)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleIdentity));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleFooter. The copy is taken before the buffer is
    /// freed.
    /// </summary>
    public string GetTextTitle()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(79169904u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFooter function = (ReadHandleFooter)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFooter));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleTitle. It returns null on failure.
    /// </summary>
    public string GetTextAuthor()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3139401278u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTitle function = (ReadHandleTitle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTitle));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Native code writes five ints through the refs in parameter order; no key is passed. On
    /// failure the refs keep the caller's values, so presetting them is the only way to detect that
    /// no write happened.
    /// </summary>
    public void FillFiveInts(ref int first, ref int second, ref int third, ref int fourth, ref int fifth)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2989974638u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleInts function = (FillHandleInts)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleInts));
                function(Handle, ref first, ref second, ref third, ref fourth, ref fifth);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Despite its delegate's name, the result here is treated as an ANSI string buffer. It is
    /// copied and then freed with FreeBSTR.
    /// </summary>
    public string GetTextSerial()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3956791215u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                CloneHandle function = (CloneHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CloneHandle));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Text reader through WrapHandle. The returned pointer is handled as a string buffer, not as a
    /// handle.
    /// </summary>
    public string GetTextKey()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3160635590u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                WrapHandle function = (WrapHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(WrapHandle));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Text reader through DuplicateHandle, with the same copy-then-free steps as the other
    /// session-wide text readers.
    /// </summary>
    public string GetTextSource()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2544185162u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                DuplicateHandle function = (DuplicateHandle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(DuplicateHandle));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleHeader. It returns null on failure.
    /// </summary>
    public string GetTextSummary()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(206051472u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleHeader function = (ReadHandleHeader)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleHeader));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleDetail, with the same conversion and release.
    /// </summary>
    public string GetTextDetail()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1772933977u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleDetail function = (ReadHandleDetail)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleDetail));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleNoteText. It returns null on failure.
    /// </summary>
    public string GetTextNote()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(282599856u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleNoteText function = (ReadHandleNoteText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleNoteText));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleCaption. The buffer is copied, then freed.
    /// </summary>
    public string GetTextCode()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3645878943u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCaption function = (ReadHandleCaption)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCaption));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleBody, with the same copy-then-free order.
    /// </summary>
    public string GetTextTag()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2203518638u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleBody function = (ReadHandleBody)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleBody));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleTrailer. It returns null on failure.
    /// </summary>
    public string GetTextType()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3575491131u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTrailer function = (ReadHandleTrailer)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTrailer));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleKeyword, with the same conversion and release.
    /// </summary>
    public string GetTextClass()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(871000020u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleKeyword function = (ReadHandleKeyword)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleKeyword));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleSubtitle. It returns null on failure.
    /// </summary>
    public string GetTextCategory()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3871329663u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSubtitle function = (ReadHandleSubtitle)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSubtitle));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleAlias, with the same conversion and release.
    /// </summary>
    public string GetTextGroup()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2315457542u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleAlias function = (ReadHandleAlias)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleAlias));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleText. It returns null on failure.
    /// </summary>
    public string GetTextBatch()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(339617916u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleText function = (ReadHandleText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleText));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleLabel, with the same copy-then-free order.
    /// </summary>
    public string GetTextSet()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(115084728u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleLabel function = (ReadHandleLabel)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleLabel));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleName. It returns null on failure.
    /// </summary>
    public string GetTextUnit()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3722558403u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleName function = (ReadHandleName)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleName));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Receives three native string pointers in one call and assigns first, second and third only
    /// when the native status is exactly 1. Any other status, a missing entry point or an exception
    /// leaves the three strings as the caller passed them.
    /// </summary>
    public bool ReadThreeTexts(ref string first, ref string second, ref string third)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3986807619u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                // The pointers start at IntPtr.Zero so that a slot the native side leaves unset
                // converts to null, instead of reading an uninitialized address.
                global::System.IntPtr textPtr = global::System.IntPtr.Zero;
                global::System.IntPtr secondTextPtr = global::System.IntPtr.Zero;
                global::System.IntPtr thirdTextPtr = global::System.IntPtr.Zero;
                TryReadHandleText function = (TryReadHandleText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleText));
                int code = function(Handle, ref textPtr, ref secondTextPtr, ref thirdTextPtr);
                if (code == 1)
                {
                    // Each buffer is copied before it is freed, one string at a time. If a copy
                    // threw partway through, the strings already assigned would stay set while the
                    // method returns false.
                    first = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);
                    second = Marshal.PtrToStringAnsi(secondTextPtr);
                    Marshal.FreeBSTR(secondTextPtr);
                    third = Marshal.PtrToStringAnsi(thirdTextPtr);
                    Marshal.FreeBSTR(thirdTextPtr);
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleErrorCode, with InvalidCode on failure.
    /// </summary>
    public int GetIntCode()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1592049097u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleErrorCode function = (ReadHandleErrorCode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleErrorCode));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// value is passed straight to native code, so it may be written even when the status is not 1.
    /// text is assigned, and its buffer freed, only on status 1.
    /// </summary>
    public bool ReadIntAndText(int index, ref int value, ref string text)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(435434472u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                global::System.IntPtr textPtr = global::System.IntPtr.Zero;
                TryReadHandleEntry function = (TryReadHandleEntry)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleEntry));
                int code = function(Handle, index, ref value, ref textPtr);
                if (code == 1)
                {
                    text = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The three ints are filled directly by native code whatever the status. The two strings are
    /// copied and their buffers freed only when the status is exactly 1; otherwise firstText and
    /// secondText stay unchanged.
    /// </summary>
    public bool ReadTextsAndInts(int index, ref string firstText, ref string secondText, ref int first, ref int second, ref int third)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(786456000u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                global::System.IntPtr textPtr = global::System.IntPtr.Zero;
                global::System.IntPtr secondTextPtr = global::System.IntPtr.Zero;
                TryReadHandleRecord function = (TryReadHandleRecord)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleRecord));
                int code = function(Handle, index, ref textPtr, ref secondTextPtr, ref first, ref second, ref third);
                if (code == 1)
                {
                    firstText = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);
                    secondText = Marshal.PtrToStringAnsi(secondTextPtr);
                    Marshal.FreeBSTR(secondTextPtr);
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleSignal, with InvalidCode on failure.
    /// </summary>
    public int GetIntVersion()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1898504785u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSignal function = (ReadHandleSignal)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSignal));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleWarning, with InvalidCode on failure.
    /// </summary>
    public int GetIntRevisionNumber()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(155849364u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleWarning function = (ReadHandleWarning)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleWarning));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleExtent. It returns the native int or InvalidCode.
    /// </summary>
    public int GetIntByHandle(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1056210408u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleExtent function = (ReadHandleExtent)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleExtent));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleBounds, with InvalidCode on failure.
    /// </summary>
    public int GetIntByToken(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1053588888u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleBounds function = (ReadHandleBounds)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleBounds));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleTag. It copies, frees, and gives null on failure.
    /// </summary>
    public string GetTextByHandle(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2071656181u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTag function = (ReadHandleTag)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTag));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleChunk, with the same copy-then-free order.
    /// </summary>
    public string GetTextByToken(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2049635413u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleChunk function = (ReadHandleChunk)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleChunk));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Sends data with index to native code and returns true only for a native status of exactly 1.
    /// A null array crosses as a null pointer. No length goes with it, so the size the native side
    /// expects is the caller's responsibility.
    /// </summary>
    public bool WriteBytes(int index, byte[] data)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4097960067u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                WriteHandleBytes function = (WriteHandleBytes)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(WriteHandleBytes));
                int code = function(Handle, index, data);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleLevel, with InvalidCode on failure.
    /// </summary>
    public int GetIntByLevel(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1093698145u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleLevel function = (ReadHandleLevel)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleLevel));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleAnchor. It returns null on failure.
    /// </summary>
    public string GetTextByLevel(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1014921468u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleAnchor function = (ReadHandleAnchor)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleAnchor));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleFlagText, with the same conversion and release.
    /// </summary>
    public string GetTextByRank(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2106784549u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleFlagText function = (ReadHandleFlagText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleFlagText));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleLink. It returns null on failure.
    /// </summary>
    public string GetTextBySlot(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3105059366u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleLink function = (ReadHandleLink)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleLink));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleOffset, with InvalidValue on failure.
    /// </summary>
    public float GetFloatBySlot(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3767255319u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleOffset function = (ReadHandleOffset)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleOffset));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleGain, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByLevel(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2230127066u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleGain function = (ReadHandleGain)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleGain));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleScale, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByRank(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2428707206u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleScale function = (ReadHandleScale)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleScale));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleWeight, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByTier(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(368454636u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleWeight function = (ReadHandleWeight)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleWeight));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Unlike TryGetIntPair, it returns the native status unchanged rather than turning it into a
    /// bool, and InvalidCode on failure. first and second are written by native code, so callers
    /// must interpret the returned status themselves.
    /// </summary>
    public int ReadIntPair(int index, ref int first, ref int second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1118209357u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRange function = (ReadHandleRange)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRange));
                return function(Handle, index, ref first, ref second);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleWindow, with InvalidCode on failure.
    /// </summary>
    public int GetIntByTier(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2897041754u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleWindow function = (ReadHandleWindow)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleWindow));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleSlot, with InvalidCode on failure.
    /// </summary>
    public int GetIntByRank(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2016997489u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSlot function = (ReadHandleSlot)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSlot));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleMode, with InvalidCode on failure.
    /// </summary>
    public int GetIntBySpan(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1725877693u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleMode function = (ReadHandleMode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleMode));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Two int keys go in, and three floats are written through the refs. On failure the refs keep
    /// their incoming values and nothing is returned.
    /// </summary>
    public void FillFloatTriple(int index, int subIndex, ref float first, ref float second, ref float third)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3037948454u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleFloats function = (FillHandleFloats)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleFloats));
                function(Handle, index, subIndex, ref first, ref second, ref third);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns the native status as an int and lets native code write value. Failure gives
    /// InvalidCode and leaves value as it was.
    /// </summary>
    public int ReadIntByIndex(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(225057492u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleMode function = (TryReadHandleMode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleMode));
                return function(Handle, index, ref value);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Despite the name, it fills seven floats, first through seventh, from two int keys. Failures
    /// are silent, so preset values are the only way to notice that nothing was written.
    /// </summary>
    public void FillFloatNonet(int index, int subIndex, ref float first, ref float second, ref float third, ref float fourth, ref float fifth, ref float sixth, ref float seventh)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1602404101u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleMetrics function = (FillHandleMetrics)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleMetrics));
                function(Handle, index, subIndex, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth, ref seventh);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Same pattern as ReadIntByIndex through TryReadHandleFlag: the raw status is returned, value
    /// is written by native code, and failure gives InvalidCode.
    /// </summary>
    public int ReadIntByKey(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(647777592u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleFlag function = (TryReadHandleFlag)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleFlag));
                return function(Handle, index, ref value);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Two-key int reader through ReadHandleSlotPair, with InvalidCode on failure.
    /// </summary>
    public int GetIntByPairKey(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2501192234u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSlotPair function = (ReadHandleSlotPair)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSlotPair));
                return function(Handle, index, subIndex);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Three int keys go in and two floats come out through the refs. A missing entry point or an
    /// exception leaves them untouched.
    /// </summary>
    public void FillFloatPair(int index, int subIndex, int item, ref float first, ref float second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1770836761u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleBounds function = (FillHandleBounds)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleBounds));
                function(Handle, index, subIndex, item, ref first, ref second);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Writes four floats, then an int count, then one more float, matching the FillHandleSample
    /// order. Failures are silent.
    /// </summary>
    public void FillMixedValues(int index, int subIndex, ref float first, ref float second, ref float third, ref float fourth, ref int count, ref float fifth)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(28705644u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleSample function = (FillHandleSample)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleSample));
                function(Handle, index, subIndex, ref first, ref second, ref third, ref fourth, ref count, ref fifth);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns the raw native status and fills value through the ref. Failure gives InvalidCode.
    /// </summary>
    public int ReadIntByCode(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3965311155u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleGain function = (TryReadHandleGain)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleGain));
                return function(Handle, index, ref value);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Writes an int count followed by six floats through the refs, from two int keys. Failures are
    /// silent and leave the refs as passed.
    /// </summary>
    public void FillRecord(int index, int subIndex, ref int count, ref float first, ref float second, ref float third, ref float fourth, ref float fifth, ref float sixth)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2056451365u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                FillHandleRecord function = (FillHandleRecord)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(FillHandleRecord));
                function(Handle, index, subIndex, ref count, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Two-key int reader through ReadHandleRank, with InvalidCode on failure.
    /// </summary>
    public int GetIntByPairSum(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1168018237u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRank function = (ReadHandleRank)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRank));
                return function(Handle, index, subIndex);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleRevision, with InvalidCode on failure.
    /// </summary>
    public int GetIntVariant()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2059990417u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRevision function = (ReadHandleRevision)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRevision));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleSpan. It copies, frees, and gives null on failure.
    /// </summary>
    public string GetTextByOffset(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1326620197u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSpan function = (ReadHandleSpan)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSpan));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleNote, with the same copy-then-free order.
    /// </summary>
    public string GetTextByMark(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(698766156u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleNote function = (ReadHandleNote)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleNote));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleDepth, with InvalidCode on failure.
    /// </summary>
    public int GetIntByMark(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2511809390u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleDepth function = (ReadHandleDepth)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleDepth));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleStamp, with InvalidCode on failure.
    /// </summary>
    public int GetIntByLabel(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3753623415u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleStamp function = (ReadHandleStamp)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleStamp));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Two-key text reader. index and subIndex go in, in order, and the returned buffer is copied
    /// and then freed.
    /// </summary>
    public string GetTextByPair(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(325723860u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandlePairText function = (ReadHandlePairText)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandlePairText));
                global::System.IntPtr textPtr = function(Handle, index, subIndex);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Three-key float reader. index, subIndex and item go in, in order, and InvalidValue is
    /// returned on failure.
    /// </summary>
    public float GetFloatByTriple(int index, int subIndex, int item)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1347330205u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTriple function = (ReadHandleTriple)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTriple));
                return function(Handle, index, subIndex, item);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Three-key float reader through ReadHandleTripleAlt, with the same argument order and failure
    /// value as GetFloatByTriple.
    /// </summary>
    public float GetFloatByTrial(int index, int subIndex, int item)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2363955662u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTripleAlt function = (ReadHandleTripleAlt)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTripleAlt));
                return function(Handle, index, subIndex, item);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleBias, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByTicket(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(852518304u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleBias function = (ReadHandleBias)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleBias));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Two-key float reader through ReadHandlePairScale, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByPairKey(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(817258860u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandlePairScale function = (ReadHandlePairScale)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandlePairScale));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleSerial, with InvalidCode on failure.
    /// </summary>
    public int GetIntBySerial(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4123126659u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSerial function = (ReadHandleSerial)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSerial));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleBatch, with InvalidCode on failure.
    /// </summary>
    public int GetIntByBatch(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2409832262u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleBatch function = (ReadHandleBatch)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleBatch));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Returns true only for a native status of exactly 1. value goes by reference to native code
    /// and may change even when the result is false.
    /// </summary>
    public bool TryGetIntByIndex(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1323212221u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleSpan function = (TryReadHandleSpan)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleSpan));
                int code = function(Handle, index, ref value);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Same contract as TryGetIntByIndex, built on TryReadHandleCode: true only for status 1, with
    /// value written by native code.
    /// </summary>
    public bool TryGetIntByKey(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4029669471u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleCode function = (TryReadHandleCode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleCode));
                int code = function(Handle, index, ref value);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Same contract as TryGetIntByIndex, built on TryReadHandleIndex.
    /// </summary>
    public bool TryGetIntByCode(int index, ref int value)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3730685115u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleIndex function = (TryReadHandleIndex)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleIndex));
                int code = function(Handle, index, ref value);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleSummary. It returns null on failure.
    /// </summary>
    public string GetTextStamp()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(861562548u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSummary function = (ReadHandleSummary)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSummary));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Session-wide text reader through ReadHandleValue, with the same copy-then-free order.
    /// </summary>
    public string GetTextFlag()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2107833157u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleValue function = (ReadHandleValue)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleValue));
                global::System.IntPtr textPtr = function(Handle);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Bool form of an int-pair read. It returns true only when the native status is 1, and first
    /// and second may be written by native code either way.
    /// </summary>
    public bool TryGetIntPair(int index, ref int first, ref int second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(383397300u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandlePair function = (ReadHandlePair)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandlePair));
                int code = function(Handle, index, ref first, ref second);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleStatusCode, with InvalidCode on failure.
    /// </summary>
    public int GetIntSequence()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(514735452u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleStatusCode function = (ReadHandleStatusCode)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleStatusCode));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleCell. It returns null on failure.
    /// </summary>
    public string GetTextBySequence(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(911109276u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCell function = (ReadHandleCell)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCell));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleToken, with the same copy-then-free order.
    /// </summary>
    public string GetTextByRange(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2156986658u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleToken function = (ReadHandleToken)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleToken));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleRow. It returns null on failure.
    /// </summary>
    public string GetTextByCode(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1586281753u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRow function = (ReadHandleRow)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRow));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleBand, with the same conversion and release.
    /// </summary>
    public string GetTextByTicket(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4291035015u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleBand function = (ReadHandleBand)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleBand));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns true only for native status 1. first and second pass straight to native code, so
    /// they can change even on false.
    /// </summary>
    public bool TryGetIntRange(int index, ref int first, ref int second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(12845448u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleQuotient function = (TryReadHandleQuotient)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleQuotient));
                int code = function(Handle, index, ref first, ref second);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleDelta, with InvalidValue on failure.
    /// </summary>
    public float GetFloatBySequence(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3556878339u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleDelta function = (ReadHandleDelta)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleDelta));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Three int outputs from one key. It returns true only when the status is exactly 1, and the
    /// refs may hold native writes even when the result is false.
    /// </summary>
    public bool TryReadThreeInts(int index, ref int first, ref int second, ref int third)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3550455615u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleTriple function = (TryReadHandleTriple)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleTriple));
                int code = function(Handle, index, ref first, ref second, ref third);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleColumn, with InvalidCode on failure.
    /// </summary>
    public int GetIntByPosition(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(973501452u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleColumn function = (ReadHandleColumn)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleColumn));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed float reader through ReadHandleQuotient, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByPosition(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(974812212u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleQuotient function = (ReadHandleQuotient)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleQuotient));
                return function(Handle, index);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleOpen, with InvalidCode on failure.
    /// </summary>
    public int GetIntDepth()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4235196639u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleOpen function = (ReadHandleOpen)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleOpen));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleStep, with InvalidCode on failure.
    /// </summary>
    public int GetIntByDepth(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4174639527u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleStep function = (ReadHandleStep)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleStep));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleSegment. It copies, frees, and gives null on
    /// failure.
    /// </summary>
    public string GetTextByDepth(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1866784393u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSegment function = (ReadHandleSegment)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSegment));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleSection, with the same copy-then-free order.
    /// </summary>
    public string GetTextByPosition(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(589842000u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSection function = (ReadHandleSection)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSection));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleGroup. It returns null on failure.
    /// </summary>
    public string GetTextByLink(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3698440419u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleGroup function = (ReadHandleGroup)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleGroup));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleLimit, with InvalidCode on failure.
    /// </summary>
    public int GetIntByLink(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4242536895u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleLimit function = (ReadHandleLimit)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleLimit));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleMargin, with InvalidCode on failure.
    /// </summary>
    public int GetIntByPath(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2221738202u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleMargin function = (ReadHandleMargin)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleMargin));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Failure gives (uint)InvalidCode, which with the default -1 is 4294967295 and so equals
    /// InvalidUIntCode. A native -1 is reinterpreted to that same value, so IsNotInvalidUInt
    /// rejects both cases.
    /// </summary>
    public uint GetUIntByPath(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1084916053u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleUnsigned function = (ReadHandleUnsigned)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleUnsigned));
                return (uint)function(Handle, index);
            }
            return (uint)InvalidCode;
        }
        catch
        {
            return (uint)InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleIndexValue, with InvalidCode on failure.
    /// </summary>
    public int GetIntByAnchor(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(17564184u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleIndexValue function = (ReadHandleIndexValue)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleIndexValue));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Two-key text reader through ReadHandleTile. The buffer is copied, then freed, and null is
    /// returned on failure.
    /// </summary>
    public string GetTextByAnchor(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3618090831u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleTile function = (ReadHandleTile)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleTile));
                global::System.IntPtr textPtr = function(Handle, index, subIndex);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Two-key float reader through ReadHandleSlope, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByAnchor(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3415709487u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleSlope function = (ReadHandleSlope)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleSlope));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Two-key float reader through ReadHandleCurve, with InvalidValue on failure.
    /// </summary>
    public float GetFloatByBounds(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2226325862u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleCurve function = (ReadHandleCurve)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleCurve));
                return function(Handle, index, subIndex);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }

    /// <summary>
    /// Passes two keys, four int refs and the data array to native code, and returns true only when
    /// the status is exactly 1. The refs and the array contents are shared with the native call, so
    /// their values after a false result are whatever native code left.
    /// </summary>
    public bool TryWriteRegion(int index, int subIndex, ref int first, ref int second, ref int third, ref int fourth, byte[] data)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1566882505u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                TryReadHandleBlock function = (TryReadHandleBlock)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleBlock));
                int code = function(Handle, index, subIndex, ref first, ref second, ref third, ref fourth, data);
                if (code == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleOrder, with InvalidCode on failure.
    /// </summary>
    public int GetIntByBounds(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(4099926207u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleOrder function = (ReadHandleOrder)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleOrder));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandlePriority, with InvalidCode on failure.
    /// </summary>
    public int GetIntByExtent(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3641553435u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandlePriority function = (ReadHandlePriority)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandlePriority));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Session-wide int reader through ReadHandleAccess, with InvalidCode on failure.
    /// </summary>
    public int GetIntExtent()
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2451252278u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleAccess function = (ReadHandleAccess)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleAccess));
                return function(Handle);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed int reader through ReadHandleInt, with InvalidCode on failure.
    /// </summary>
    public int GetIntByWindow(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2770291262u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleInt function = (ReadHandleInt)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleInt));
                return function(Handle, index);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Index-keyed text reader through ReadHandleItem. It copies, frees, and gives null on failure.
    /// </summary>
    public string GetTextByWindow(int index)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1654048045u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleItem function = (ReadHandleItem)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleItem));
                global::System.IntPtr textPtr = function(Handle, index);
                string result = Marshal.PtrToStringAnsi(textPtr);
                Marshal.FreeBSTR(textPtr);
                return result;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Two-key int reader through ReadHandleAuxPair, with InvalidCode on failure.
    /// </summary>
    public int GetIntByWindowPair(int index, int subIndex)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2708554466u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleAuxPair function = (ReadHandleAuxPair)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleAuxPair));
                return function(Handle, index, subIndex);
            }
            return InvalidCode;
        }
        catch
        {
            return InvalidCode;
        }
    }

    /// <summary>
    /// Three keys go in. first, second, third, fourth and fifth are written directly by native
    /// code, while text is assigned and its buffer freed only when the status is exactly 1.
    /// Otherwise text keeps the caller's value.
    /// </summary>
    public bool TryReadWindow(int index, int subIndex, int item, ref int first, ref string text, ref int second, ref float third, ref float fourth, ref float fifth)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(1866915469u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                // Starting at IntPtr.Zero means an unset text slot converts to null rather than
                // reading an arbitrary address.
                global::System.IntPtr textPtr = global::System.IntPtr.Zero;
                TryReadHandleSample function = (TryReadHandleSample)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(TryReadHandleSample));
                int code = function(Handle, index, subIndex, item, ref first, ref textPtr, ref second, ref third, ref fourth, ref fifth);
                if (code == 1)
                {
                    text = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);
                    return true;
                }
                return false;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Forwards index, subIndex and item with the session pointer to the resolved function, which
    /// returns nothing. A missing entry point or an exception passes silently.
    /// </summary>
    public void WriteWindow(int index, int subIndex, int item, ref int first, ref string text, ref int second, ref float third, ref float fourth, ref float fifth)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(3694377063u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                WriteHandleTriple function = (WriteHandleTriple)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(WriteHandleTriple));
                function(Handle, index, subIndex, item);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns the native float and lets native code fill first and second through the refs. On
    /// failure it returns InvalidValue, and the two ints keep the values they were passed with.
    /// </summary>
    public float GetFloatByWindow(int index, ref int first, ref int second)
    {
        try
        {
            global::System.IntPtr intPtr = QueryInterface(2957598866u);
            if (intPtr != global::System.IntPtr.Zero)
            {
                ReadHandleRatioPair function = (ReadHandleRatioPair)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ReadHandleRatioPair));
                return function(Handle, index, ref first, ref second);
            }
            return InvalidValue;
        }
        catch
        {
            return InvalidValue;
        }
    }
}
