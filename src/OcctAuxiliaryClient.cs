using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;


/// <summary>
/// Wraps one native session reached through a single lookup export. Each public method looks up its
/// function by numeric id on every call, wraps it in a delegate and invokes it with nativeHandle.
/// Nothing is cached, so each call pays for the lookup. No public method lets an exception escape.
/// A missing export or a caught exception instead yields InvalidInt, InvalidFloat, null, false or
/// 0, or leaves ref arguments as the caller passed them. On .NET Framework 4 and later, an access
/// violation inside native code is a corrupted-state exception and is not delivered to these catch
/// blocks.
/// </summary>
public sealed class OcctAuxiliaryClient
{
    /// <summary>
    /// Every native function is reached through this one entry point. occtaux.dll is loaded on the
    /// first call. If the DLL cannot be found, or lacks this entry point, the call throws
    /// DllNotFoundException or EntryPointNotFoundException, and each wrapper catches that and
    /// returns its failure value.
    /// </summary>
    [DllImport("occtaux.dll", EntryPoint = "QueryInterface")]
    protected static extern IntPtr QueryInterface(uint id);

    /// <summary>
    /// Each delegate must match its native export's parameters and return type exactly.
    /// GetDelegateForFunctionPointer cannot check this, and a mismatch corrupts the call. With no
    /// UnmanagedFunctionPointer attribute, the platform default calling convention applies, which
    /// is stdcall on 32-bit Windows. The first parameter is always the handle the export works on.
    /// </summary>
    private delegate void ReleaseDelegate(IntPtr obj);
    private delegate IntPtr InitializeDelegate();
    /// <summary>
    /// An IntPtr return is a native string pointer. The wrapper copies it to a managed string and,
    /// in most methods, frees it.
    /// </summary>
    private delegate IntPtr GetFirmwareDelegate(IntPtr obj);
    private delegate void ShutdownDelegate(IntPtr obj);
    private delegate IntPtr GetVendorDelegate(IntPtr obj);
    private delegate IntPtr GetProductDelegate(IntPtr obj);
    private delegate float GetLevelDelegate(IntPtr obj);
    private delegate IntPtr GetCodeDelegate(IntPtr obj);
    private delegate IntPtr GetNoteDelegate(IntPtr obj);
    private delegate int GetSelectionIndexDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetAliasDelegate(IntPtr obj);
    private delegate IntPtr GetSelectionNameDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetFooterDelegate(IntPtr obj);
    private delegate int GetAngleDelegate(IntPtr obj, int a0);
    private delegate float GetFloatValueDelegate(IntPtr obj, int a0);
    private delegate int ComputeIntQuadDelegate(IntPtr obj, int a0, int a1, int a2);
    private delegate float GetSpeedDelegate(IntPtr obj, int a0);
    private delegate int GetIntFlagDelegate(IntPtr obj, int a0);
    /// <summary>
    /// Outputs come back through ref. The native side writes them in place, so their order must
    /// match the export exactly.
    /// </summary>
    private delegate void GetLayoutDelegate(IntPtr obj, int a0, int a1, ref int a2, ref float a3, ref float a4, ref float a5, ref float a6, ref float a7, ref float a8);
    private delegate int GetBitmaskDelegate(IntPtr obj, int a0);
    private delegate int TryGetRangeDelegate(IntPtr obj, int a0, ref int a1, ref int a2);
    private delegate float GetPairValueDelegate(IntPtr obj, int a0, int a1, int a2);
    private delegate IntPtr GetSessionLabelDelegate(IntPtr obj, int a0);
    private delegate int GetChannelModeDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetNamedTextDelegate(IntPtr obj, int a0, ref int a1);
    private delegate int GetAnchorIndexDelegate(IntPtr obj, int a0);
    private delegate int GetAnchorDelegate(IntPtr obj, int a0);
    private delegate void GetTransformDelegate(IntPtr obj, int a0, int a1, ref float a2, ref float a3, ref float a4, ref float a5, ref float a6, ref float a7, ref float a8);
    private delegate IntPtr GetOptionNameDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetOptionLabelDelegate(IntPtr obj, int a0);
    private delegate int GetPairCountDelegate(IntPtr obj, int a0, ref int a1, ref int a2);
    /// <summary>
    /// A byte[] argument marshals as a pointer to the first element, with no length. The native
    /// side must not write past what the caller allocated, and a null array passes a null pointer.
    /// </summary>
    private delegate int TryWriteBufferDelegate(IntPtr obj, int a0, byte[] a1);
    private delegate int GetErrorCodeDelegate(IntPtr obj, int a0);
    private delegate float GetAverageDelegate(IntPtr obj, int a0);
    private delegate int IntPairQueryDelegate(IntPtr obj, int a0);
    private delegate float GetSpeedRatioDelegate(IntPtr obj, int a0);
    private delegate int TryGetOffsetDelegate(IntPtr obj, int a0, ref int a1);
    private delegate int TryGetSlotDelegate(IntPtr obj, int a0, ref int a1);
    private delegate int TryGetLimitDelegate(IntPtr obj, int a0, ref int a1);
    private delegate IntPtr GetSessionNameDelegate(IntPtr obj, int a0);
    private delegate int GetChannelCountDelegate(IntPtr obj, int a0);
    private delegate float GetVarianceDelegate(IntPtr obj, int a0);
    private delegate float GetMinValueDelegate(IntPtr obj, int a0);
    private delegate float GetMaxValueDelegate(IntPtr obj, int a0);
    private delegate int GetSampleCountDelegate(IntPtr obj, int a0);
    private delegate int GetAttributeDelegate(IntPtr obj, int a0, ref int a1);
    private delegate int GetStepCountDelegate(IntPtr obj, int a0, ref int a1);
    private delegate int GetChannelDelegate(IntPtr obj, int a0);
    private delegate int TryGetRegionBoundsDelegate(IntPtr obj, int a0, ref int a1, ref int a2, ref int a3, ref int a4, ref int a5);
    private delegate IntPtr GetPairTextDelegate(IntPtr obj, int a0, int a1);
    private delegate float GetTripleValueDelegate(IntPtr obj, int a0, int a1, int a2);
    private delegate IntPtr GetHeaderDelegate(IntPtr obj);
    private delegate float GetBlendValueDelegate(IntPtr obj, int a0, int a1);
    private delegate void ReadStateDelegate(IntPtr obj, ref int a0);
    private delegate void ReadStatePairDelegate(IntPtr obj, ref int a0, ref int a1);
    private delegate int GetEnabledStateDelegate(IntPtr obj, int a0, ref int a1);
    private delegate IntPtr GetWarningTextDelegate(IntPtr obj, int a0);
    private delegate void GetBoundsDelegate(IntPtr obj, int a0, int a1, ref float a2, ref float a3, ref float a4);
    private delegate IntPtr GetInfoTextDelegate(IntPtr obj, int a0);
    private delegate int GetWindowValueDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetOptionFlagsDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetErrorTextDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetLabelDelegate(IntPtr obj);
    private delegate IntPtr GetKeyNameDelegate(IntPtr obj);
    private delegate IntPtr GetCategoryDelegate(IntPtr obj);
    private delegate float GetHeightDelegate(IntPtr obj);
    private delegate IntPtr GetLocaleDelegate(IntPtr obj);
    private delegate float GetRotationDelegate(IntPtr obj);
    private delegate int GetLengthDelegate(IntPtr obj);
    private delegate int GetOptionValueDelegate(IntPtr obj, int a0);
    private delegate void GetPointDelegate(IntPtr obj, int a0, int a1, int a2, ref float a3, ref float a4);
    private delegate void GetRegionDelegate(IntPtr obj, int a0, int a1, ref float a2, ref float a3, ref float a4, ref float a5, ref int a6, ref float a7);
    /// <summary>
    /// A ref IntPtr receives a native string pointer that the wrapper converts and then frees. It
    /// must start at zero so that an unset output converts to null.
    /// </summary>
    private delegate int TryGetSelectionDetailsDelegate(IntPtr obj, int a0, int a1, int a2, ref int a3, ref IntPtr a4, ref int a5, ref float a6, ref float a7, ref float a8);
    private delegate int GetComboValueDelegate(IntPtr obj, int a0, int a1);
    private delegate float GetSelectionRatioDelegate(IntPtr obj, int a0, ref int a1, ref int a2);
    private delegate IntPtr GetSerialDelegate(IntPtr obj);
    private delegate int TryGetTextDelegate(IntPtr obj, int a0, ref int a1, ref IntPtr a2);
    private delegate int TryGetDetailsDelegate(IntPtr obj, int a0, ref IntPtr a1, ref IntPtr a2, ref int a3, ref int a4, ref int a5);
    private delegate int TryReadStringsDelegate(IntPtr obj, ref IntPtr a0, ref IntPtr a1, ref IntPtr a2);
    private delegate int GetTotalDelegate(IntPtr obj);
    private delegate int GetIndexDelegate(IntPtr obj);
    private delegate int GetWidthDelegate(IntPtr obj);
    private delegate int GetPriorityDelegate(IntPtr obj);
    private delegate IntPtr GetModelDelegate(IntPtr obj);
    private delegate IntPtr GetAuthorDelegate(IntPtr obj);
    private delegate int GetRowIndexDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetLayerNameDelegate(IntPtr obj, int a0);
    private delegate int GetColumnValueDelegate(IntPtr obj, int a0);
    private delegate int GetRowValueDelegate(IntPtr obj, int a0);
    private delegate int GetCellStateDelegate(IntPtr obj, int a0);
    private delegate void GetDimensionsDelegate(IntPtr obj, ref int a0, ref int a1, ref int a2, ref int a3, ref int a4);
    private delegate int GetMinimumDelegate(IntPtr obj);
    private delegate int GetMaximumDelegate(IntPtr obj);
    private delegate float GetGainOfDelegate(IntPtr obj, int a0);
    private delegate int GetModeDelegate(IntPtr obj);
    private delegate IntPtr GetDisplayNameDelegate(IntPtr obj, int a0);
    private delegate int TryGetPositionDelegate(IntPtr obj, int a0, ref int a1, ref int a2);
    private delegate int GetCellFlagsDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetLayerLabelDelegate(IntPtr obj, int a0);
    private delegate int GetColumnIndexDelegate(IntPtr obj, int a0);
    private delegate int TryGetCellDataDelegate(IntPtr obj, int a0, int a1, ref int a2, ref int a3, ref int a4, ref int a5, byte[] a6);
    private delegate IntPtr GetLayerCodeDelegate(IntPtr obj, int a0);
    private delegate float GetCellScaleDelegate(IntPtr obj, int a0, int a1);
    private delegate IntPtr GetCellTextDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetTierOfDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetLocalizedTextDelegate(IntPtr obj, int a0);
    private delegate int TryGetSizeDelegate(IntPtr obj, int a0, ref int a1, ref int a2, ref int a3);
    private delegate float GetStrengthDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetDescriptorDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetSymbolDelegate(IntPtr obj, int a0);
    private delegate int GetStatusDelegate(IntPtr obj);
    private delegate float GetCellValueDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetLayerIndexDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetTagDelegate(IntPtr obj);
    private delegate IntPtr GetSectionDelegate(IntPtr obj);
    private delegate IntPtr GetUnitDelegate(IntPtr obj);
    private delegate IntPtr GetTokenDelegate(IntPtr obj);
    private delegate IntPtr GetGroupDelegate(IntPtr obj);
    private delegate IntPtr GetPathDelegate(IntPtr obj);
    private delegate IntPtr GetVersionDelegate(IntPtr obj);
    private delegate IntPtr GetNameDelegate(IntPtr obj);
    private delegate int GetSessionCountDelegate(IntPtr obj);
    private delegate int GetSelectionCountDelegate(IntPtr obj);
    private delegate int GetFlagsDelegate(IntPtr obj);
    private delegate int GetQualityDelegate(IntPtr obj);
    /// <summary>
    /// string arguments marshal as null-terminated ANSI copies, the default for delegates.
    /// Characters with no mapping in the system code page are replaced during conversion.
    /// </summary>
    private delegate int TryOpenWithPathsDelegate(IntPtr obj, string a0, string a1, int a2, ref int a3, ref int a4);
    private delegate int IsPairEnabledDelegate(IntPtr obj, int a0, int a1);
    private delegate void ResetDelegate(IntPtr obj);
    private delegate void ApplySelectionDelegate(IntPtr obj, int a0, int a1, int a2);
    private delegate int GetBuildDelegate(IntPtr obj);
    private delegate int GetSelectionValueDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetLayerCountDelegate(IntPtr obj);
    private delegate IntPtr GetNameValueDelegate(IntPtr obj, int a0);
    private delegate void ApplyRangeDelegate(IntPtr obj, int a0, int a1, int a2, ref int a3, ref int a4);
    private delegate float GetFloatPairDelegate(IntPtr obj, int a0, int a1);
    private delegate float GetRatioDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetIntSettingDelegate(IntPtr obj, int a0);
    private delegate float GetOffsetDelegate(IntPtr obj, int a0, int a1);
    private delegate int ComputeIntPairDelegate(IntPtr obj, int a0, int a1);
    private delegate int GetUIntValueDelegate(IntPtr obj, int a0);
    private delegate int GetIntPropertyDelegate(IntPtr obj, int a0);
    private delegate float GetScaleValueDelegate(IntPtr obj, int a0);
    private delegate int GetCountDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetStringValueDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetTitleDelegate(IntPtr obj, int a0);
    private delegate float GetWeightDelegate(IntPtr obj, int a0);
    private delegate IntPtr GetAnsiStringDelegate(IntPtr obj, int a0);
    private delegate int GetRevisionDelegate(IntPtr obj);
    private delegate IntPtr GetDescriptionDelegate(IntPtr obj, int a0);
    private delegate int GetDeltaDelegate(IntPtr obj, int a0);

    /// <summary>
    /// These sentinels are mutable static fields, not constants. Every failure return and every
    /// IsNotInvalid check reads the current value, so changing one changes what all callers treat
    /// as failure.
    /// </summary>
    public static int InvalidInt = -1;
    public static float InvalidFloat = -1.0f;
    public static uint InvalidUInt = 4294967295u;
    /// <summary>
    /// Converting 4294967295u to float rounds to the nearest representable value, 4294967296f
    /// (2^32), so this value is one more than InvalidUInt. Compare integers before converting, not
    /// floats after.
    /// </summary>
    public static float InvalidUIntAsFloat = (float)InvalidUInt;

    /// <summary>
    /// Returns false for zero, for the -1 failure value and for NaN, because every comparison with
    /// NaN is false.
    /// </summary>
    public bool IsPositive(float value) { return value > 0 ? true : false; }
    /// <summary>
    /// Same rule as IsPositive for doubles: zero, negatives and NaN give false.
    /// </summary>
    public bool IsPositiveDouble(double value) { return value > 0 ? true : false; }

    public bool IsNotInvalidInt(int value) { return value != InvalidInt ? true : false; }
    /// <summary>
    /// The uint is reinterpreted as int before the comparison, so only 4294967295 maps to -1 and
    /// fails the check. Every other value passes, including 2147483648, which becomes int.MinValue.
    /// </summary>
    public bool IsNotInvalidUInt(uint value) { return (int)value != InvalidInt ? true : false; }
    /// <summary>
    /// Casting -1 to a signed width keeps it -1, so only -1 is rejected here. The same holds for
    /// the sbyte overload below.
    /// </summary>
    public bool IsNotInvalidShort(short value) { return value != (short)InvalidInt ? true : false; }
    /// <summary>
    /// (ushort)-1 is 65535, so this overload rejects only the all-ones 16-bit value. Small positive
    /// values pass.
    /// </summary>
    public bool IsNotInvalidUShort(ushort value) { return value != (ushort)InvalidInt ? true : false; }
    public bool IsNotInvalidSByte(sbyte value) { return value != (sbyte)InvalidInt ? true : false; }
    /// <summary>
    /// (byte)-1 is 255, so a byte of 255 reads as invalid and 0 to 254 pass.
    /// </summary>
    public bool IsNotInvalidByte(byte value) { return value != (byte)InvalidInt ? true : false; }

    /// <summary>
    /// Session handle set by TryInitialize. It is IntPtr.Zero until that succeeds, and every call
    /// except ComputeIntQuad passes it as the first native argument, zero included.
    /// </summary>
    protected IntPtr nativeHandle = IntPtr.Zero;

    public bool TryInitialize()
    {
        try
        {
            // The numeric id selects which native function QueryInterface returns. A zero pointer
            // means the library offers nothing for that id.
            IntPtr pFunc = QueryInterface(1435020049);

            if (pFunc != IntPtr.Zero)
            {
                InitializeDelegate delFunc = (InitializeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(InitializeDelegate));

                // Whatever the native initializer returns becomes the handle for all later calls.
                // A second successful call replaces the stored value.
                nativeHandle = delFunc();

                // Success requires a non-zero handle. On a zero return the field is still
                // overwritten with zero, so later calls pass zero.
                return nativeHandle != IntPtr.Zero;
            }
            else
            {
                nativeHandle = IntPtr.Zero;
                return false;
            }
        }
        catch (Exception ex)
        {
            var msg = ex.Message;
            // Any exception, including a failure to load occtaux.dll, ends as false. nativeHandle
            // keeps whatever value it had before this call.
            return false;
        }
    }

    /// <summary>
    /// Ends the native session. nativeHandle keeps its value afterwards, so calls made later still
    /// pass the old handle. A missing export or an exception is ignored.
    /// </summary>
    public void Shutdown()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1123190245);
            if (pFunc != IntPtr.Zero)
            {
                ShutdownDelegate delFunc = (ShutdownDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ShutdownDelegate));

                delFunc(nativeHandle);
            }
        }
        catch { }
    }

    /// <summary>
    /// Opens a file-backed resource in the native session. It returns true only when the native
    /// code returns exactly 1. mode and res go to the native side by reference and may be written
    /// whether or not it reports success.
    /// </summary>
    public bool TryOpenWithPaths(string path, string dir, uint size, ref int mode, ref int res)
    {
        try
        {
            // SingleOrDefault yields null when no loaded assembly is named technic, and throws
            // when more than one is. Both cases reach the catch below and return false, leaving
            // mode and res untouched.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(z => z.GetName().Name == "technic");
            // The file name from SettingKeys.afu is joined to the directory of that assembly's
            // file, so it resolves beside the assembly, not in the working directory. An assembly
            // loaded from bytes has an empty Location, which makes GetDirectoryName throw and the
            // method return false.
            string path1 = Path.Combine(Path.GetDirectoryName(assembly.Location), SettingKeys.afu(-2044187691));

            string dir2 = SettingKeys.afu(-2044187666);

            IntPtr pFunc = QueryInterface(1929045493);

            if (pFunc != IntPtr.Zero)
            {
                TryOpenWithPathsDelegate delFunc = (TryOpenWithPathsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryOpenWithPathsDelegate));

                // size is reinterpreted as int, so values above 2147483647 arrive negative. For
                // example, 3000000000u becomes -1294967296.
                int code = delFunc(nativeHandle, path1, dir2, (int)size, ref mode, ref res);

                // Only a return of exactly 1 is success. Any other code is false, including other
                // non-zero codes.
                if (code == 1) return true;
                else return false;
            }
            else
            {
                // mode is set to 16 only on this path. A caught exception leaves it as the caller
                // passed it, and res is never set by this method itself.
                mode = 16;

                return false;
            }
        }
        catch { return false; }
    }

    /// <summary>
    /// Releases the native object behind nativeHandle. The field is not cleared here, and failures
    /// are ignored.
    /// </summary>
    public void Release()
    {
        try
        {
            IntPtr pFunc = QueryInterface(369896472);
            if (pFunc != IntPtr.Zero)
            {
                ReleaseDelegate delFunc = (ReleaseDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ReleaseDelegate));

                delFunc(nativeHandle);
            }
        }
        catch { }
    }

    /// <summary>
    /// Resets native state for the current handle. A missing export or an exception is ignored, and
    /// the caller gets no indication.
    /// </summary>
    public void Reset()
    {
        try
        {
            IntPtr pFunc = QueryInterface(992638548);
            if (pFunc != IntPtr.Zero)
            {
                ResetDelegate delFunc = (ResetDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ResetDelegate));

                delFunc(nativeHandle);
            }
        }
        catch { }
    }

    /// <summary>
    /// state is written in place by the native call. If the export is missing or the call throws,
    /// it keeps the caller's value, so preset it to something recognisable.
    /// </summary>
    public void ReadState(ref int state)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3624906783);
            if (pFunc != IntPtr.Zero)
            {
                ReadStateDelegate delFunc = (ReadStateDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ReadStateDelegate));

                delFunc(nativeHandle, ref state);
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Returns the native status, or InvalidInt (-1) when the export is missing or the call throws.
    /// </summary>
    public int GetStatus()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3952858935);
            if (pFunc != IntPtr.Zero)
            {
                GetStatusDelegate delFunc = (GetStatusDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetStatusDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetIntProperty(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3918648099);
            if (pFunc != IntPtr.Zero)
            {
                GetIntPropertyDelegate delFunc = (GetIntPropertyDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetIntPropertyDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetIntSetting(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4237818159);
            if (pFunc != IntPtr.Zero)
            {
                GetIntSettingDelegate delFunc = (GetIntSettingDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetIntSettingDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetIntFlag(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2777631518);
            if (pFunc != IntPtr.Zero)
            {
                GetIntFlagDelegate delFunc = (GetIntFlagDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetIntFlagDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int ComputeIntPair(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(973501452);
            if (pFunc != IntPtr.Zero)
            {
                ComputeIntPairDelegate delFunc = (ComputeIntPairDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ComputeIntPairDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Unlike every other call, this passes the caller's handle instead of nativeHandle.
    /// IntPtr.Zero is forwarded unchanged.
    /// </summary>
    public int ComputeIntQuad(IntPtr handle, int first, int second, int third)
    {
        try
        {
            IntPtr pFunc = QueryInterface(608716944);
            if (pFunc != IntPtr.Zero)
            {
                ComputeIntQuadDelegate delFunc = (ComputeIntQuadDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ComputeIntQuadDelegate));

                return delFunc(handle, first, second, third);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// The native side hands over ownership of the returned string. It is copied as ANSI up to its
    /// first zero byte, then released with FreeBSTR, so the native code must allocate it with the
    /// BSTR allocator.
    /// </summary>
    public string GetStringValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1840044889);
            if (pFunc != IntPtr.Zero)
            {
                GetStringValueDelegate delFunc = (GetStringValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetStringValueDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                // The copy must happen before the free, because swapping the two lines reads
                // released memory. A null pointer converts to null, and FreeBSTR on a null pointer
                // does nothing.
                string res = Marshal.PtrToStringAnsi(ptr);

                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Same ownership rule as GetStringValue. The returned pointer is copied, then freed with
    /// FreeBSTR.
    /// </summary>
    public string GetNameValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(652758480);
            if (pFunc != IntPtr.Zero)
            {
                GetNameValueDelegate delFunc = (GetNameValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetNameValueDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);

                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Unlike the other string getters, this one never frees the pointer. The native side keeps
    /// ownership, and the text must stay valid at least until it is copied.
    /// </summary>
    public string GetAnsiString(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2365135346);
            if (pFunc != IntPtr.Zero)
            {
                GetAnsiStringDelegate delFunc = (GetAnsiStringDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAnsiStringDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                // A null pointer converts to null, so null means both failure and an absent value.
                string res = Marshal.PtrToStringAnsi(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// The string is copied, then freed with FreeBSTR. It returns null when the export is missing
    /// or the call throws.
    /// </summary>
    public string GetTitle(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3163126034);
            if (pFunc != IntPtr.Zero)
            {
                GetTitleDelegate delFunc = (GetTitleDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTitleDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);

                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Same copy-then-free rule as GetStringValue, and null on failure.
    /// </summary>
    public string GetDescription(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1294768729);
            if (pFunc != IntPtr.Zero)
            {
                GetDescriptionDelegate delFunc = (GetDescriptionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetDescriptionDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);

                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Returns the native float, or InvalidFloat (-1) when the export is missing or the call
    /// throws.
    /// </summary>
    public float GetFloatValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3882995427);
            if (pFunc != IntPtr.Zero)
            {
                GetFloatValueDelegate delFunc = (GetFloatValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetFloatValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetScaleValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3459488871);
            if (pFunc != IntPtr.Zero)
            {
                GetScaleValueDelegate delFunc = (GetScaleValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetScaleValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// Only a native 1 is true. Values such as 0, 2 or -1 read as false, and so does a missing
    /// export or an exception.
    /// </summary>
    public bool IsPairEnabled(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1492038109);
            if (pFunc != IntPtr.Zero)
            {
                IsPairEnabledDelegate delFunc = (IsPairEnabledDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(IsPairEnabledDelegate));

                int flag = delFunc(nativeHandle, index, subIndex);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Two-index float lookup. It returns InvalidFloat on failure.
    /// </summary>
    public float GetFloatPair(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1388225917);
            if (pFunc != IntPtr.Zero)
            {
                GetFloatPairDelegate delFunc = (GetFloatPairDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetFloatPairDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetRatio(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1102873465);
            if (pFunc != IntPtr.Zero)
            {
                GetRatioDelegate delFunc = (GetRatioDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRatioDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetOffset(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3581651703);
            if (pFunc != IntPtr.Zero)
            {
                GetOffsetDelegate delFunc = (GetOffsetDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetOffsetDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetLevel()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2528324966);
            if (pFunc != IntPtr.Zero)
            {
                GetLevelDelegate delFunc = (GetLevelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLevelDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetWeight(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3585583983);
            if (pFunc != IntPtr.Zero)
            {
                GetWeightDelegate delFunc = (GetWeightDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetWeightDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// The export returns an int that is converted to float here. Integers above 16777216 lose
    /// precision, so 16777217 becomes 16777216f. Failure gives InvalidFloat, not InvalidInt.
    /// </summary>
    public float GetAngle(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(385101288);
            if (pFunc != IntPtr.Zero)
            {
                GetAngleDelegate delFunc = (GetAngleDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAngleDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// The native int is converted to float, so the same precision limit as GetAngle applies.
    /// Failure gives InvalidFloat.
    /// </summary>
    public float GetDelta(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1651950829);
            if (pFunc != IntPtr.Zero)
            {
                GetDeltaDelegate delFunc = (GetDeltaDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetDeltaDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// Failure returns 0, not InvalidInt, so a missing export looks the same as a count of zero.
    /// </summary>
    public int GetCount(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1864818253);
            if (pFunc != IntPtr.Zero)
            {
                GetCountDelegate delFunc = (GetCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCountDelegate));

                return delFunc(nativeHandle, index);
            }
            else return 0;
        }
        catch
        { return 0; }
    }

    /// <summary>
    /// first and second are written in place by the native call. They keep their input values when
    /// the export is missing or the call throws.
    /// </summary>
    public void ApplyRange(int index, int subIndex, int item, ref int first, ref int second)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3031656806);
            if (pFunc != IntPtr.Zero)
            {
                ApplyRangeDelegate delFunc = (ApplyRangeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ApplyRangeDelegate));

                delFunc(nativeHandle, index, subIndex, item, ref first, ref second);
            }
        }
        catch { }
    }

    /// <summary>
    /// The native int is reinterpreted as uint, so -1 becomes 4294967295, which equals InvalidUInt.
    /// Failure here returns 0 instead.
    /// </summary>
    public uint GetUIntValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1748291689);
            if (pFunc != IntPtr.Zero)
            {
                GetUIntValueDelegate delFunc = (GetUIntValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetUIntValueDelegate));

                return (uint)delFunc(nativeHandle, index);
            }
            else return 0;
        }
        catch
        { return 0; }
    }

    public float GetSpeed(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1541846989);
            // Index-based float reading, with InvalidFloat on failure.
            if (pFunc != IntPtr.Zero)
            {
                GetSpeedDelegate delFunc = (GetSpeedDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSpeedDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// Returns InvalidInt on failure. Callers should check with IsNotInvalidInt before using the
    /// result.
    /// </summary>
    public int GetMode()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1548400789);
            if (pFunc != IntPtr.Zero)
            {
                GetModeDelegate delFunc = (GetModeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetModeDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetPriority()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1453763917);
            if (pFunc != IntPtr.Zero)
            {
                GetPriorityDelegate delFunc = (GetPriorityDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPriorityDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public float GetRotation()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3539969535);
            if (pFunc != IntPtr.Zero)
            {
                GetRotationDelegate delFunc = (GetRotationDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRotationDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public int GetIndex()
    {
        try
        {
            IntPtr pFunc = QueryInterface(575554716);
            if (pFunc != IntPtr.Zero)
            {
                GetIndexDelegate delFunc = (GetIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetIndexDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public float GetHeight()
    {
        try
        {
            IntPtr pFunc = QueryInterface(118230552);
            if (pFunc != IntPtr.Zero)
            {
                GetHeightDelegate delFunc = (GetHeightDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetHeightDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public int GetWidth()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1615249549);
            if (pFunc != IntPtr.Zero)
            {
                GetWidthDelegate delFunc = (GetWidthDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetWidthDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetTotal()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1034976096);
            if (pFunc != IntPtr.Zero)
            {
                GetTotalDelegate delFunc = (GetTotalDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTotalDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetMinimum()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1187024257);
            if (pFunc != IntPtr.Zero)
            {
                GetMinimumDelegate delFunc = (GetMinimumDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetMinimumDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetMaximum()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1070497692);
            if (pFunc != IntPtr.Zero)
            {
                GetMaximumDelegate delFunc = (GetMaximumDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetMaximumDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetLength()
    {
        try
        {
            IntPtr pFunc = QueryInterface(173413548);
            if (pFunc != IntPtr.Zero)
            {
                GetLengthDelegate delFunc = (GetLengthDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLengthDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Copies the native string and frees it with FreeBSTR. It returns null when the export is
    /// missing, the pointer is null, or the call throws.
    /// </summary>
    public string GetName()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1141671961);
            if (pFunc != IntPtr.Zero)
            {
                GetNameDelegate delFunc = (GetNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetNameDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetPath()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3578243727);
            if (pFunc != IntPtr.Zero)
            {
                GetPathDelegate delFunc = (GetPathDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPathDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetVersion()
    {
        try
        {
            IntPtr pFunc = QueryInterface(162272088);
            if (pFunc != IntPtr.Zero)
            {
                GetVersionDelegate delFunc = (GetVersionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetVersionDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetAuthor()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3352006551);
            if (pFunc != IntPtr.Zero)
            {
                GetAuthorDelegate delFunc = (GetAuthorDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAuthorDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetSerial()
    {
        try
        {
            IntPtr pFunc = QueryInterface(79169904);
            if (pFunc != IntPtr.Zero)
            {
                GetSerialDelegate delFunc = (GetSerialDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSerialDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetModel()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3139401278);
            if (pFunc != IntPtr.Zero)
            {
                GetModelDelegate delFunc = (GetModelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetModelDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// All five values are written in place. If the export is missing or the call throws, they keep
    /// the caller's values, so preset them.
    /// </summary>
    public void GetDimensions(ref int first, ref int second, ref int third, ref int fourth, ref int fifth)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2989974638);
            if (pFunc != IntPtr.Zero)
            {
                GetDimensionsDelegate delFunc = (GetDimensionsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetDimensionsDelegate));

                delFunc(nativeHandle, ref first, ref second, ref third, ref fourth, ref fifth);
            }
        }
        catch
        { }
    }

    public string GetVendor()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3956791215);
            if (pFunc != IntPtr.Zero)
            {
                GetVendorDelegate delFunc = (GetVendorDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetVendorDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetProduct()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3160635590);
            if (pFunc != IntPtr.Zero)
            {
                GetProductDelegate delFunc = (GetProductDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetProductDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetFirmware()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2544185162);
            if (pFunc != IntPtr.Zero)
            {
                GetFirmwareDelegate delFunc = (GetFirmwareDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetFirmwareDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetLocale()
    {
        try
        {
            IntPtr pFunc = QueryInterface(206051472);
            if (pFunc != IntPtr.Zero)
            {
                GetLocaleDelegate delFunc = (GetLocaleDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLocaleDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetLabel()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1772933977);
            if (pFunc != IntPtr.Zero)
            {
                GetLabelDelegate delFunc = (GetLabelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLabelDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetKeyName()
    {
        try
        {
            IntPtr pFunc = QueryInterface(282599856);
            if (pFunc != IntPtr.Zero)
            {
                GetKeyNameDelegate delFunc = (GetKeyNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetKeyNameDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetCategory()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3645878943);
            if (pFunc != IntPtr.Zero)
            {
                GetCategoryDelegate delFunc = (GetCategoryDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCategoryDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetTag()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2203518638);
            if (pFunc != IntPtr.Zero)
            {
                GetTagDelegate delFunc = (GetTagDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTagDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetUnit()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3575491131);
            if (pFunc != IntPtr.Zero)
            {
                GetUnitDelegate delFunc = (GetUnitDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetUnitDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetGroup()
    {
        try
        {
            IntPtr pFunc = QueryInterface(871000020);
            if (pFunc != IntPtr.Zero)
            {
                GetGroupDelegate delFunc = (GetGroupDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetGroupDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetSection()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3871329663);
            if (pFunc != IntPtr.Zero)
            {
                GetSectionDelegate delFunc = (GetSectionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSectionDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetToken()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2315457542);
            if (pFunc != IntPtr.Zero)
            {
                GetTokenDelegate delFunc = (GetTokenDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTokenDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetCode()
    {
        try
        {
            IntPtr pFunc = QueryInterface(339617916);
            if (pFunc != IntPtr.Zero)
            {
                GetCodeDelegate delFunc = (GetCodeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCodeDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetAlias()
    {
        try
        {
            IntPtr pFunc = QueryInterface(115084728);
            if (pFunc != IntPtr.Zero)
            {
                GetAliasDelegate delFunc = (GetAliasDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAliasDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetNote()
    {
        try
        {
            IntPtr pFunc = QueryInterface(3722558403);
            if (pFunc != IntPtr.Zero)
            {
                GetNoteDelegate delFunc = (GetNoteDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetNoteDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// The three strings are set only when the native call returns 1. On any other result they keep
    /// the caller's values, and the method returns false.
    /// </summary>
    public bool TryReadStrings(ref string first, ref string second, ref string third)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3986807619);
            if (pFunc != IntPtr.Zero)
            {
                // Starting at zero means an output the native side leaves unset converts to null,
                // and FreeBSTR on it does nothing.
                IntPtr firstPtr = IntPtr.Zero;
                IntPtr secondPtr = IntPtr.Zero;
                IntPtr thirdPtr = IntPtr.Zero;
                int flag;

                TryReadStringsDelegate delFunc = (TryReadStringsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryReadStringsDelegate));

                flag = delFunc(nativeHandle, ref firstPtr, ref secondPtr, ref thirdPtr);

                if (flag == 1)
                {
                    // Each pointer is copied before it is freed. All three must come from the BSTR
                    // allocator.
                    first = Marshal.PtrToStringAnsi(firstPtr);
                    Marshal.FreeBSTR(firstPtr);
                    second = Marshal.PtrToStringAnsi(secondPtr);
                    Marshal.FreeBSTR(secondPtr);
                    third = Marshal.PtrToStringAnsi(thirdPtr);
                    Marshal.FreeBSTR(thirdPtr);

                    return true;
                }
                else return false;
            }
            else return false;
        }
        catch { return false; }
    }

    public int GetFlags()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1592049097);
            if (pFunc != IntPtr.Zero)
            {
                GetFlagsDelegate delFunc = (GetFlagsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetFlagsDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// value is written in place even when the native call reports failure. text is set only when
    /// it returns 1.
    /// </summary>
    public bool TryGetText(int index, ref int value, ref string text)
    {
        try
        {
            IntPtr pFunc = QueryInterface(435434472);
            if (pFunc != IntPtr.Zero)
            {
                IntPtr textPtr = IntPtr.Zero;
                int flag;

                TryGetTextDelegate delFunc = (TryGetTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetTextDelegate));

                flag = delFunc(nativeHandle, index, ref value, ref textPtr);

                if (flag == 1)
                {
                    text = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);

                    return true;
                }
                else return false;
            }
            else return false;
        }
        catch { return false; }
    }

    /// <summary>
    /// first, second and third are written in place whatever the result. name and text are set only
    /// when the native call returns 1, and each is copied before it is freed.
    /// </summary>
    public bool TryGetDetails(int index, ref string name, ref string text, ref int first, ref int second, ref int third)
    {
        try
        {
            IntPtr pFunc = QueryInterface(786456000);
            if (pFunc != IntPtr.Zero)
            {
                IntPtr namePtr = IntPtr.Zero;
                IntPtr textPtr = IntPtr.Zero;
                int flag;

                TryGetDetailsDelegate delFunc = (TryGetDetailsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetDetailsDelegate));

                flag = delFunc(nativeHandle, index, ref namePtr, ref textPtr, ref first, ref second, ref third);

                if (flag == 1)
                {
                    name = Marshal.PtrToStringAnsi(namePtr);
                    Marshal.FreeBSTR(namePtr);
                    text = Marshal.PtrToStringAnsi(textPtr);
                    Marshal.FreeBSTR(textPtr);

                    return true;
                }
                else return false;
            }
            else return false;
        }
        catch { return false; }
    }

    public int GetRevision()
    {
        try
        {
            IntPtr pFunc = QueryInterface(1898504785);
            if (pFunc != IntPtr.Zero)
            {
                GetRevisionDelegate delFunc = (GetRevisionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRevisionDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetBuild()
    {
        try
        {
            IntPtr pFunc = QueryInterface(155849364);
            if (pFunc != IntPtr.Zero)
            {
                GetBuildDelegate delFunc = (GetBuildDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetBuildDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Index-based option lookup. It returns InvalidInt on failure.
    /// </summary>
    public int GetOptionValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1056210408);
            if (pFunc != IntPtr.Zero)
            {
                GetOptionValueDelegate delFunc = (GetOptionValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetOptionValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetOptionFlags(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1053588888);
            if (pFunc != IntPtr.Zero)
            {
                GetOptionFlagsDelegate delFunc = (GetOptionFlagsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetOptionFlagsDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Copies the native string and frees it with FreeBSTR, returning null on failure.
    /// </summary>
    public string GetOptionName(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(2071656181);
            if (pFunc != IntPtr.Zero)
            {
                GetOptionNameDelegate delFunc = (GetOptionNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetOptionNameDelegate));

                var ptr = delFunc(nativeHandle, index);
                // PtrToStringAnsi reads single-byte characters in the system ANSI code page, up to
                // the first zero byte.
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetOptionLabel(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(2049635413);
            if (pFunc != IntPtr.Zero)
            {
                GetOptionLabelDelegate delFunc = (GetOptionLabelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetOptionLabelDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    /// <summary>
    /// The buffer goes to native code as a pointer, with no length. The caller must allocate at
    /// least as many bytes as the native side writes for this index. It returns true only for a
    /// native 1.
    /// </summary>
    public bool TryWriteBuffer(int index, byte[] buffer)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4097960067);
            if (pFunc != IntPtr.Zero)
            {
                TryWriteBufferDelegate delFunc = (TryWriteBufferDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryWriteBufferDelegate));

                int flag = delFunc(nativeHandle, index, buffer);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        { return false; }
    }

    /// <summary>
    /// Returns the native error code for the index, or InvalidInt when the lookup or call fails.
    /// </summary>
    public int GetErrorCode(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1093698145);
            if (pFunc != IntPtr.Zero)
            {
                GetErrorCodeDelegate delFunc = (GetErrorCodeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetErrorCodeDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Copies the native string and frees it with FreeBSTR. null means failure or no text.
    /// </summary>
    public string GetErrorText(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(1014921468);
            if (pFunc != IntPtr.Zero)
            {
                GetErrorTextDelegate delFunc = (GetErrorTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetErrorTextDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetWarningText(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(2106784549);
            if (pFunc != IntPtr.Zero)
            {
                GetWarningTextDelegate delFunc = (GetWarningTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetWarningTextDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetInfoText(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3105059366);
            if (pFunc != IntPtr.Zero)
            {
                GetInfoTextDelegate delFunc = (GetInfoTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetInfoTextDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    /// <summary>
    /// Returns the native float for the index, or InvalidFloat on failure.
    /// </summary>
    public float GetMinValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3767255319);
            if (pFunc != IntPtr.Zero)
            {
                GetMinValueDelegate delFunc = (GetMinValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetMinValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetMaxValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2230127066);
            if (pFunc != IntPtr.Zero)
            {
                GetMaxValueDelegate delFunc = (GetMaxValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetMaxValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetAverage(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2428707206);
            if (pFunc != IntPtr.Zero)
            {
                GetAverageDelegate delFunc = (GetAverageDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAverageDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetVariance(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(368454636);
            if (pFunc != IntPtr.Zero)
            {
                GetVarianceDelegate delFunc = (GetVarianceDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetVarianceDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// first and second are written in place by the native call. The return value is the native
    /// result, or InvalidInt on failure, in which case both refs are unchanged.
    /// </summary>
    public int GetPairCount(int index, ref int first, ref int second)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1118209357);
            if (pFunc != IntPtr.Zero)
            {
                GetPairCountDelegate delFunc = (GetPairCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPairCountDelegate));

                return delFunc(nativeHandle, index, ref first, ref second);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetSampleCount(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2897041754);
            if (pFunc != IntPtr.Zero)
            {
                GetSampleCountDelegate delFunc = (GetSampleCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSampleCountDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetBitmask(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2016997489);
            if (pFunc != IntPtr.Zero)
            {
                GetBitmaskDelegate delFunc = (GetBitmaskDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetBitmaskDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetChannel(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1725877693);
            if (pFunc != IntPtr.Zero)
            {
                GetChannelDelegate delFunc = (GetChannelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetChannelDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// x, y and z are written in place. They keep the caller's values if the export is missing or
    /// the call throws.
    /// </summary>
    public void GetBounds(int index, int subIndex, ref float x, ref float y, ref float z)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3037948454);
            if (pFunc != IntPtr.Zero)
            {
                GetBoundsDelegate delFunc = (GetBoundsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetBoundsDelegate));

                delFunc(nativeHandle, index, subIndex, ref x, ref y, ref z);
            }
        }
        catch { }
    }

    /// <summary>
    /// value is written in place. The return is the native result, or InvalidInt on failure.
    /// </summary>
    public int GetStepCount(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(225057492);
            if (pFunc != IntPtr.Zero)
            {
                GetStepCountDelegate delFunc = (GetStepCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetStepCountDelegate));

                return delFunc(nativeHandle, index, ref value);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// The seven floats are written in place in this order. On a missing export or an exception
    /// they keep their input values.
    /// </summary>
    public void GetTransform(int index, int subIndex, ref float first, ref float second, ref float third, ref float fourth, ref float fifth, ref float sixth, ref float seventh)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1602404101);
            if (pFunc != IntPtr.Zero)
            {
                GetTransformDelegate delFunc = (GetTransformDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTransformDelegate));

                delFunc(nativeHandle, index, subIndex, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth, ref seventh);
            }
        }
        catch
        {}
    }

    /// <summary>
    /// value is written in place. The return is the native result, or InvalidInt on failure.
    /// </summary>
    public int GetEnabledState(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(647777592);
            if (pFunc != IntPtr.Zero)
            {
                GetEnabledStateDelegate delFunc = (GetEnabledStateDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetEnabledStateDelegate));

                return delFunc(nativeHandle, index, ref value);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetComboValue(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2501192234);
            if (pFunc != IntPtr.Zero)
            {
                GetComboValueDelegate delFunc = (GetComboValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetComboValueDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// x and y are written in place and stay unchanged on failure.
    /// </summary>
    public void GetPoint(int index, int subIndex, int item, ref float x, ref float y)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1770836761);
            if (pFunc != IntPtr.Zero)
            {
                GetPointDelegate delFunc = (GetPointDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPointDelegate));

                delFunc(nativeHandle, index, subIndex, item, ref x, ref y);
            }
        }
        catch
        { }
    }

    /// <summary>
    /// kind is an int placed between float outputs. The order here must match the delegate exactly,
    /// because marshalling maps by position.
    /// </summary>
    public void GetRegion(int index, int subIndex, ref float first, ref float second, ref float third, ref float fourth, ref int kind, ref float fifth)
    {
        try
        {
            IntPtr pFunc = QueryInterface(28705644);
            if (pFunc != IntPtr.Zero)
            {
                GetRegionDelegate delFunc = (GetRegionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRegionDelegate));

                delFunc(nativeHandle, index, subIndex, ref first, ref second, ref third, ref fourth, ref kind, ref fifth);
            }
        }
        catch { }
    }

    public int GetAttribute(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3965311155);
            if (pFunc != IntPtr.Zero)
            {
                GetAttributeDelegate delFunc = (GetAttributeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAttributeDelegate));

                return delFunc(nativeHandle, index, ref value);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// kind comes first, followed by six floats. All are written in place and keep their input
    /// values on failure.
    /// </summary>
    public void GetLayout(int index, int subIndex, ref int kind, ref float first, ref float second, ref float third, ref float fourth, ref float fifth, ref float sixth)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2056451365);
            if (pFunc != IntPtr.Zero)
            {
                GetLayoutDelegate delFunc = (GetLayoutDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayoutDelegate));

                delFunc(nativeHandle, index, subIndex, ref kind, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth);
            }
        }
        catch { }
    }

    public int GetWindowValue(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1168018237);
            if (pFunc != IntPtr.Zero)
            {
                GetWindowValueDelegate delFunc = (GetWindowValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetWindowValueDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Returns the native session count, or InvalidInt on failure, so check for -1 before looping
    /// over sessions.
    /// </summary>
    public int GetSessionCount()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2059990417);
            if (pFunc != IntPtr.Zero)
            {
                GetSessionCountDelegate delFunc = (GetSessionCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSessionCountDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Copies and frees the native string for the index, returning null on failure.
    /// </summary>
    public string GetSessionName(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1326620197);
            if (pFunc != IntPtr.Zero)
            {
                GetSessionNameDelegate delFunc = (GetSessionNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSessionNameDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetSessionLabel(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(698766156);
            if (pFunc != IntPtr.Zero)
            {
                GetSessionLabelDelegate delFunc = (GetSessionLabelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSessionLabelDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public int GetChannelCount(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2511809390);
            if (pFunc != IntPtr.Zero)
            {
                GetChannelCountDelegate delFunc = (GetChannelCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetChannelCountDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetChannelMode(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3753623415);
            if (pFunc != IntPtr.Zero)
            {
                GetChannelModeDelegate delFunc = (GetChannelModeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetChannelModeDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }


    /// <summary>
    /// Two-index string lookup. The native pointer is copied, then freed with FreeBSTR.
    /// </summary>
    public string GetPairText(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(325723860);
            if (pFunc != IntPtr.Zero)
            {
                GetPairTextDelegate delFunc = (GetPairTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPairTextDelegate));

                IntPtr ptr = delFunc(nativeHandle, index, subIndex);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Three-index float lookup, with InvalidFloat on failure.
    /// </summary>
    public float GetPairValue(int index, int subIndex, int item)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1347330205);
            if (pFunc != IntPtr.Zero)
            {
                GetPairValueDelegate delFunc = (GetPairValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetPairValueDelegate));

                return delFunc(nativeHandle, index, subIndex, item);
            }
            else return InvalidFloat;
        }
        catch { return InvalidFloat; }
    }

    public float GetTripleValue(int index, int subIndex, int item)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2363955662);
            if (pFunc != IntPtr.Zero)
            {
                GetTripleValueDelegate delFunc = (GetTripleValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTripleValueDelegate));

                return delFunc(nativeHandle, index, subIndex, item);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetSpeedRatio(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(852518304);
            if (pFunc != IntPtr.Zero)
            {
                GetSpeedRatioDelegate delFunc = (GetSpeedRatioDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSpeedRatioDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetBlendValue(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(817258860);
            if (pFunc != IntPtr.Zero)
            {
                GetBlendValueDelegate delFunc = (GetBlendValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetBlendValueDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public int GetAnchor(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4123126659);
            if (pFunc != IntPtr.Zero)
            {
                GetAnchorDelegate delFunc = (GetAnchorDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAnchorDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetAnchorIndex(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2409832262);
            if (pFunc != IntPtr.Zero)
            {
                GetAnchorIndexDelegate delFunc = (GetAnchorIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetAnchorIndexDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// value is written in place by the native call even when it reports failure. Only a return of
    /// 1 gives true.
    /// </summary>
    public bool TryGetSlot(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1323212221);
            if (pFunc != IntPtr.Zero)
            {
                TryGetSlotDelegate delFunc = (TryGetSlotDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetSlotDelegate));

                var flag = delFunc(nativeHandle, index, ref value);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Same rule as TryGetSlot: value may change even when the result is false.
    /// </summary>
    public bool TryGetLimit(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4029669471);
            if (pFunc != IntPtr.Zero)
            {
                TryGetLimitDelegate delFunc = (TryGetLimitDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetLimitDelegate));

                var flag = delFunc(nativeHandle, index, ref value);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Only a native 1 is true. value is passed through to native code and may be written on
    /// failure too.
    /// </summary>
    public bool TryGetOffset(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3730685115);
            if (pFunc != IntPtr.Zero)
            {
                TryGetOffsetDelegate delFunc = (TryGetOffsetDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetOffsetDelegate));

                var flag = delFunc(nativeHandle, index, ref value);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch { return false; }
    }

    /// <summary>
    /// All five ints are written in place whatever the result. Only a native 1 gives true.
    /// </summary>
    public bool TryGetRegionBounds(int index, ref int first, ref int second, ref int third, ref int fourth, ref int fifth)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3282798423);
            if (pFunc != IntPtr.Zero)
            {
                TryGetRegionBoundsDelegate delFunc = (TryGetRegionBoundsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetRegionBoundsDelegate));

                var flag = delFunc(nativeHandle, index, ref first, ref second, ref third, ref fourth, ref fifth);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// value is written in place. The returned string is copied, then freed with FreeBSTR, and the
    /// result is null on failure.
    /// </summary>
    public string GetNamedText(int index, ref int value)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2158559570);
            if (pFunc != IntPtr.Zero)
            {
                GetNamedTextDelegate delFunc = (GetNamedTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetNamedTextDelegate));

                IntPtr ptr = delFunc(nativeHandle, index, ref value);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Copies the native string and frees it with FreeBSTR, returning null on failure.
    /// </summary>
    public string GetHeader()
    {
        try
        {
            IntPtr pFunc = QueryInterface(861562548);
            if (pFunc != IntPtr.Zero)
            {
                GetHeaderDelegate delFunc = (GetHeaderDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetHeaderDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public string GetFooter()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2107833157);
            if (pFunc != IntPtr.Zero)
            {
                GetFooterDelegate delFunc = (GetFooterDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetFooterDelegate));

                IntPtr ptr = delFunc(nativeHandle);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// first and second are written in place even when the native call reports failure. Only 1
    /// gives true.
    /// </summary>
    public bool TryGetRange(int index, ref int first, ref int second)
    {
        try
        {
            IntPtr pFunc = QueryInterface(383397300);
            if (pFunc != IntPtr.Zero)
            {
                TryGetRangeDelegate delFunc = (TryGetRangeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetRangeDelegate));

                var flag = delFunc(nativeHandle, index, ref first, ref second);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }

    public int GetQuality()
    {
        try
        {
            IntPtr pFunc = QueryInterface(514735452);
            if (pFunc != IntPtr.Zero)
            {
                GetQualityDelegate delFunc = (GetQualityDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetQualityDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public string GetLocalizedText(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(911109276);
            if (pFunc != IntPtr.Zero)
            {
                GetLocalizedTextDelegate delFunc = (GetLocalizedTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLocalizedTextDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetSymbol(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(2156986658);
            if (pFunc != IntPtr.Zero)
            {
                GetSymbolDelegate delFunc = (GetSymbolDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSymbolDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetDisplayName(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(1586281753);
            if (pFunc != IntPtr.Zero)
            {
                GetDisplayNameDelegate delFunc = (GetDisplayNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetDisplayNameDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetDescriptor(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(4291035015);
            if (pFunc != IntPtr.Zero)
            {
                GetDescriptorDelegate delFunc = (GetDescriptorDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetDescriptorDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    /// <summary>
    /// x and y are written in place whatever the result. Only a native 1 gives true.
    /// </summary>
    public bool TryGetPosition(int index, ref int x, ref int y)
    {
        try
        {
            IntPtr pFunc = QueryInterface(12845448);
            if (pFunc != IntPtr.Zero)
            {
                TryGetPositionDelegate delFunc = (TryGetPositionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetPositionDelegate));

                var flag = delFunc(nativeHandle, index, ref x, ref y);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch { return false; }
    }

    public float GetStrength(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(3556878339);
            if (pFunc != IntPtr.Zero)
            {
                GetStrengthDelegate delFunc = (GetStrengthDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetStrengthDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch { return InvalidFloat; }
    }

    /// <summary>
    /// first, second and third are written in place. Only a native 1 gives true.
    /// </summary>
    public bool TryGetSize(int index, ref int first, ref int second, ref int third)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3550455615);
            if (pFunc != IntPtr.Zero)
            {
                TryGetSizeDelegate delFunc = (TryGetSizeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetSizeDelegate));

                var flag = delFunc(nativeHandle, index, ref first, ref second, ref third);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }

    public int GetTierOf(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(973501452);
            if (pFunc != IntPtr.Zero)
            {
                GetTierOfDelegate delFunc = (GetTierOfDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetTierOfDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch { return InvalidInt; }
    }


    public float GetGainOf(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(974812212);
            if (pFunc != IntPtr.Zero)
            {
                GetGainOfDelegate delFunc = (GetGainOfDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetGainOfDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// Returns the native layer count, or InvalidInt on failure.
    /// </summary>
    public int GetLayerCount()
    {
        try
        {
            IntPtr pFunc = QueryInterface(4235196639);
            if (pFunc != IntPtr.Zero)
            {
                GetLayerCountDelegate delFunc = (GetLayerCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayerCountDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetLayerIndex(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4174639527);
            if (pFunc != IntPtr.Zero)
            {
                GetLayerIndexDelegate delFunc = (GetLayerIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayerIndexDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Copies the native string and frees it with FreeBSTR, returning null on failure.
    /// </summary>
    public string GetLayerName(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(1866784393);
            if (pFunc != IntPtr.Zero)
            {
                GetLayerNameDelegate delFunc = (GetLayerNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayerNameDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetLayerLabel(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(589842000);
            if (pFunc != IntPtr.Zero)
            {
                GetLayerLabelDelegate delFunc = (GetLayerLabelDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayerLabelDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }

    public string GetLayerCode(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(3698440419);
            if (pFunc != IntPtr.Zero)
            {
                GetLayerCodeDelegate delFunc = (GetLayerCodeDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetLayerCodeDelegate));

                var ptr = delFunc(nativeHandle, index);
                string unicodeStr = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return unicodeStr;
            }
            else return null;
        }
        catch { return null; }
    }
    
    /// <summary>
    /// Returns InvalidInt on failure, so -1 cannot be used as a row index.
    /// </summary>
    public int GetRowIndex(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(4242536895);
            if (pFunc != IntPtr.Zero)
            {
                GetRowIndexDelegate delFunc = (GetRowIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRowIndexDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch { return InvalidInt; }
    }

    public int GetColumnIndex(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(2221738202);
            if (pFunc != IntPtr.Zero)
            {
                GetColumnIndexDelegate delFunc = (GetColumnIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetColumnIndexDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch { return InvalidInt; }
    }

    public uint GetColumnValue(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1084916053);
            if (pFunc != IntPtr.Zero)
            {
                GetColumnValueDelegate delFunc = (GetColumnValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetColumnValueDelegate));

                return (uint)delFunc(nativeHandle, index);
            }
            else return (uint)InvalidInt;
        }
        catch { return (uint)InvalidInt; }
    }
    public int GetRowValue(int index)
    {

        try
        {
            IntPtr pFunc = QueryInterface(17564184);
            if (pFunc != IntPtr.Zero)
            {
                GetRowValueDelegate delFunc = (GetRowValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetRowValueDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch { return InvalidInt; }
    }

    /// <summary>
    /// Two-index string lookup. The pointer is copied before it is freed.
    /// </summary>
    public string GetCellText(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3618090831);
            if (pFunc != IntPtr.Zero)
            {
                GetCellTextDelegate delFunc = (GetCellTextDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCellTextDelegate));

                IntPtr ptr = delFunc(nativeHandle, index, subIndex);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public float GetCellValue(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3415709487);
            if (pFunc != IntPtr.Zero)
            {
                GetCellValueDelegate delFunc = (GetCellValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCellValueDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    public float GetCellScale(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2226325862);
            if (pFunc != IntPtr.Zero)
            {
                GetCellScaleDelegate delFunc = (GetCellScaleDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCellScaleDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }

    /// <summary>
    /// The four ints are written in place. buffer is passed as a pointer with no length, so it must
    /// be large enough for what the native side writes. Only a native 1 gives true.
    /// </summary>
    public bool TryGetCellData(int index, int subIndex, ref int first, ref int second, ref int third, ref int fourth, byte[] buffer)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1566882505);
            if (pFunc != IntPtr.Zero)
            {
                TryGetCellDataDelegate delFunc = (TryGetCellDataDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetCellDataDelegate));

                var flag = delFunc(nativeHandle, index, subIndex, ref first, ref second, ref third, ref fourth, buffer);

                if (flag == 1) return true;
                else return false;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }

    public int GetCellFlags(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(4099926207);
            if (pFunc != IntPtr.Zero)
            {
                GetCellFlagsDelegate delFunc = (GetCellFlagsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCellFlagsDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetCellState(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3641553435);
            if (pFunc != IntPtr.Zero)
            {
                GetCellStateDelegate delFunc = (GetCellStateDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetCellStateDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// Returns the native selection count, or InvalidInt on failure.
    /// </summary>
    public int GetSelectionCount()
    {
        try
        {
            IntPtr pFunc = QueryInterface(2451252278);
            if (pFunc != IntPtr.Zero)
            {
                GetSelectionCountDelegate delFunc = (GetSelectionCountDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSelectionCountDelegate));

                return delFunc(nativeHandle);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public int GetSelectionIndex(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2770291262);
            if (pFunc != IntPtr.Zero)
            {
                GetSelectionIndexDelegate delFunc = (GetSelectionIndexDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSelectionIndexDelegate));

                return delFunc(nativeHandle, index);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    public string GetSelectionName(int index)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1654048045);
            if (pFunc != IntPtr.Zero)
            {
                GetSelectionNameDelegate delFunc = (GetSelectionNameDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSelectionNameDelegate));

                IntPtr ptr = delFunc(nativeHandle, index);

                string res = Marshal.PtrToStringAnsi(ptr);
                Marshal.FreeBSTR(ptr);

                return res;
            }
            else return null;
        }
        catch
        { return null; }
    }

    public int GetSelectionValue(int index, int subIndex)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2708554466);
            if (pFunc != IntPtr.Zero)
            {
                GetSelectionValueDelegate delFunc = (GetSelectionValueDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSelectionValueDelegate));

                return delFunc(nativeHandle, index, subIndex);
            }
            else return InvalidInt;
        }
        catch
        { return InvalidInt; }
    }

    /// <summary>
    /// kind, value, x, y and z are written in place whatever the result. name is set only when the
    /// native call returns 1, and its pointer is copied before it is freed.
    /// </summary>
    public bool TryGetSelectionDetails(int index, int subIndex, int item, ref int kind, ref string name, ref int value, ref float x, ref float y, ref float z)
    {
        try
        {
            IntPtr pFunc = QueryInterface(1866915469);
            if (pFunc != IntPtr.Zero)
            {
                IntPtr namePtr = IntPtr.Zero;
                int flag = 0;

                TryGetSelectionDetailsDelegate delFunc = (TryGetSelectionDetailsDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(TryGetSelectionDetailsDelegate));

                flag = delFunc(nativeHandle, index, subIndex, item, ref kind, ref namePtr, ref value, ref x, ref y, ref z);

                if (flag == 1)
                {
                    name = Marshal.PtrToStringAnsi(namePtr);
                    Marshal.FreeBSTR(namePtr);

                    return true;
                }
                else return false;
            }
            else return false;
        }
        catch 
        {
            return false;
        }
    }

    public void ApplySelection(int index, int subIndex, int item, ref int kind, ref string name, ref int value, ref float x, ref float y, ref float z)
    {
        try
        {
            IntPtr pFunc = QueryInterface(3694377063);
            if (pFunc != IntPtr.Zero)
            {
                ApplySelectionDelegate delFunc = (ApplySelectionDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(ApplySelectionDelegate));

                delFunc(nativeHandle, index, subIndex, item);
               
            }
        }
        catch
        {}
    }

    /// <summary>
    /// first and second are written in place. The float result is InvalidFloat when the export is
    /// missing or the call throws.
    /// </summary>
    public float GetSelectionRatio(int index, ref int first, ref int second)
    {
        try
        {
            IntPtr pFunc = QueryInterface(2957598866);
            if (pFunc != IntPtr.Zero)
            {
                GetSelectionRatioDelegate delFunc = (GetSelectionRatioDelegate)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(GetSelectionRatioDelegate));

                return delFunc(nativeHandle, index, ref first, ref second);
            }
            else return InvalidFloat;
        }
        catch
        { return InvalidFloat; }
    }
}
