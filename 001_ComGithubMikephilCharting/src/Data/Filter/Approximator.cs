/*
 * Exposes a Java Approximator object and its nested ApproximatorType enum to C# by holding a JNI
 * handle to the Java peer and forwarding every call across JNI. Constructors create the Java
 * instance. Each public method resolves and caches its JNI method ID on first use, packs its
 * arguments into JValue slots and invokes the Java method, choosing virtual or non-virtual
 * dispatch by comparing the runtime type with ThresholdType. In the other direction, each method
 * has a lazily built delegate and a static n_ callback that Java reaches when a managed subclass
 * overrides the method. No managed instance fields exist: settings passed to setters live in the
 * Java object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Github.Mikephil.Charting.Data.Filter
{
    /// <summary>
    /// Binds this type to the named Java class; DoNotGenerateAcw tells the Android build not to
    /// emit a Java wrapper for this type itself, since the Java class already exists.
    /// </summary>
    [Register("com/github/mikephil/charting/data/filter/Approximator", DoNotGenerateAcw = true)]
    public class Approximator : Java.Lang.Object
    {
        /// <summary>
        /// Global JNI reference to the Java class. It is zero until class_ref first runs, and every
        /// method-ID lookup below then reuses it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// FindClass fills java_class_handle through the ref argument on first access, so later
        /// reads return the stored handle instead of searching again.
        /// </summary>
        internal static IntPtr class_ref => JNIEnv.FindClass("com/github/mikephil/charting/data/filter/Approximator", ref java_class_handle);

        /// <summary>
        /// Java class whose implementation is called non-virtually when the managed object is a
        /// subclass; see the dispatch branch in each method.
        /// </summary>
        protected override IntPtr ThresholdClass => class_ref;

        /// <summary>
        /// Each wrapper compares this with GetType(). Equality means a plain Approximator, so
        /// ordinary virtual JNI dispatch can be used with the cached method ID.
        /// </summary>
        protected override Type ThresholdType => typeof(Approximator);

        /// <summary>
        /// Method ID of the Java no-argument constructor. It is resolved only on the first direct
        /// construction of Approximator and then reused.
        /// </summary>
        private static IntPtr id_ctor;
        /// <summary>
        /// Cached method ID of the Java constructor taking an ApproximatorType and a double, filled
        /// on first direct use of the two-argument constructor.
        /// </summary>
        private static IntPtr id_ctor_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D;

        /// <summary>
        /// / CONSTRUCTOR
        /// </summary>
        /// <param name="javaReference"></param>
        /// <param name="transfer"></param>
        protected Approximator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// / CONSTRUCTOR
        /// </summary>
        [Register(".ctor", "()V", "")]
        public Approximator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java peer is already attached, so no second Java instance
            // is created.
            if (this.Handle != IntPtr.Zero)
                return;
            
            // A managed subclass has its own Java peer type. The instance is therefore created
            // from this.GetType() by signature, not from the Approximator class, so Java calls on
            // it can reach the subclass overrides.
            if (this.GetType() != typeof(Approximator))
            {
                // Creation is split in two steps. StartCreateInstance returns a local reference,
                // and SetHandle takes ownership of it through TransferLocalRef.
                // FinishCreateInstance then runs the Java constructor on that already-registered
                // handle.
                this.SetHandle(
                    Android.Runtime.JNIEnv.StartCreateInstance(this.GetType(), "()V"),
                    JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance(this.Handle, "()V");
                return;
            }
            // This is the direct path for exactly Approximator. The constructor ID is resolved
            // once and cached, and the same two-step create follows.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            this.SetHandle(
                Android.Runtime.JNIEnv.StartCreateInstance(class_ref, id_ctor),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(this.Handle, class_ref, id_ctor);
        }
        /// <summary>
        /// / CONSTRUCTOR
        /// </summary>
        [Register(".ctor", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V", "")]
        public Approximator( Approximator.ApproximatorType p0, double p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An existing handle means the object is already bound, and the arguments are ignored.
            if (this.Handle != IntPtr.Zero)
                return;
            
            // The array is filled before the branch because both creation paths pass the same
            // JValue array. Slot 0 carries the enum object reference and slot 1 the double.
            JValue[] jvalues = new JValue[2];
            jvalues[0] = new JValue((Java.Lang.Object) p0);
            jvalues[1] = new JValue(p1);
            // The signature string passed here must match the Register attribute above. Otherwise
            // the subclass peer would look for a constructor that does not exist.
            if (this.GetType() != typeof(Approximator))
            {
                this.SetHandle(
                    Android.Runtime.JNIEnv.StartCreateInstance(this.GetType(), "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V", jvalues),
                    JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance(this.Handle, "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V", jvalues);
                return;
            }
            // The two-argument constructor ID is resolved once, and FinishCreateInstance then runs
            // the Java constructor with the same jvalues.
            if (id_ctor_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D == IntPtr.Zero)
                id_ctor_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V");
            this.SetHandle(
                Android.Runtime.JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D, jvalues),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(this.Handle, class_ref, id_ctor_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D, jvalues);
        }

        /// <summary>
        /// Delegate that the runtime registers as the native implementation of Java calcAngle for
        /// managed subclasses. It stays null until the handler below first runs.
        /// </summary>
        static Delegate cb_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
#pragma warning disable 0169
        /// <summary>
        /// The third argument of the Register attribute on CalcAngle names this handler. Its Func
        /// signature must match n_CalcAngle: JNIEnv pointer, this handle and two Entry handles,
        /// returning double.
        /// </summary>
        static Delegate GetCalcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler()
        {
            if (cb_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == null)
                cb_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, double>)n_CalcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_);
            return cb_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        }

        /// <summary>
        /// Java calls this entry point when a subclass overrides calcAngle. It wraps the raw
        /// handles with DoNotTransfer, because those references belong to the Java caller, then
        /// calls the virtual CalcAngle so the override runs.
        /// </summary>
        static double n_CalcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Entry p0 = GetObject<Entry>(native_p0, JniHandleOwnership.DoNotTransfer);
            Entry p1 = GetObject<Entry>(native_p1, JniHandleOwnership.DoNotTransfer);
            return __this.CalcAngle(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached JNI method ID for calcAngle, zero until the first call.
        /// </summary>
        private static IntPtr id_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        /// <summary>
        /// Maps to Java calcAngle, which takes two Entry objects and returns a double (the trailing
        /// D in the signature).
        /// </summary>
        [Register("calcAngle", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D", "GetCalcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler")]
        public virtual unsafe double CalcAngle(Entry p0, Entry p1)
        {
            // The first call resolves the ID against the Approximator class; later calls skip the
            // lookup.
            if (id_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
                id_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID(class_ref, "calcAngle", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D");
            double result;
            // Each Entry is passed as an object reference; the array order must follow the Java
            // parameter order.
            JValue[] jvalues = new JValue[2];
            jvalues[0] = new JValue((Java.Lang.Object) p0);
            jvalues[1] = new JValue((Java.Lang.Object) p1);
            // For a plain Approximator the cached ID is called virtually. For a subclass MyApprox
            // whose CalcAngle override calls base.CalcAngle, GetType() is MyApprox, so the else
            // branch calls the Approximator implementation non-virtually. Virtual dispatch there
            // would re-enter n_CalcAngle, then the override, and loop. That branch looks up its
            // method ID on every call.
            if (this.GetType() == ThresholdType)
                result = JNIEnv.CallDoubleMethod(this.Handle, id_calcAngle_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_, jvalues);
            else
                result = JNIEnv.CallNonvirtualDoubleMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "calcAngle", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D"), jvalues);
            return result;
        }

        /// <summary>
        /// Delegate for Java calcAngleBetweenLines callbacks into managed overrides, created lazily
        /// by the handler below.
        /// </summary>
        static Delegate cb_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
#pragma warning disable 0169
        /// <summary>
        /// The Func shape has six IntPtr inputs (environment, this, four Entry handles) and a
        /// double result, matching n_CalcAngleBetweenLines.
        /// </summary>
        static Delegate GetCalcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler()
        {
            if (cb_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == null)
                cb_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, double>)n_CalcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_);
            return cb_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        }

        /// <summary>
        /// Wraps each of the four Entry handles without taking ownership and forwards them in the
        /// same order to the virtual managed method.
        /// </summary>
        static double n_CalcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Entry p0 = GetObject<Entry>(native_p0, JniHandleOwnership.DoNotTransfer);
            Entry p1 = GetObject<Entry>(native_p1, JniHandleOwnership.DoNotTransfer);
            Entry p2 = GetObject<Entry>(native_p2, JniHandleOwnership.DoNotTransfer);
            Entry p3 = GetObject<Entry>(native_p3, JniHandleOwnership.DoNotTransfer);
            return __this.CalcAngleBetweenLines(p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for calcAngleBetweenLines, resolved on first call.
        /// </summary>
        private static IntPtr id_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        [Register("calcAngleBetweenLines", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D", "GetCalcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler")]
        public virtual unsafe double CalcAngleBetweenLines(Entry p0, Entry p1, Entry p2, Entry p3)
        {
            if (id_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
                id_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID(class_ref, "calcAngleBetweenLines", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D");
            double result;
            // Four slots, one per Entry argument, in the order declared by the JNI signature.
            JValue[] jvalues = new JValue[4];
            jvalues[0] = new JValue((Java.Lang.Object) p0);
            jvalues[1] = new JValue((Java.Lang.Object) p1);
            jvalues[2] = new JValue((Java.Lang.Object) p2);
            jvalues[3] = new JValue((Java.Lang.Object) p3);
            // This follows the same virtual or non-virtual choice as CalcAngle, so a subclass
            // calling base reaches the Java implementation without recursion.
            if (this.GetType() == ThresholdType)
                result = JNIEnv.CallDoubleMethod(this.Handle, id_calcAngleBetweenLines_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_, jvalues);
            else
                result = JNIEnv.CallNonvirtualDoubleMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "calcAngleBetweenLines", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D"), jvalues);
            return result;
        }

        /// <summary>
        /// Delegate behind Java calcAngleWithRatios callbacks, built on first request.
        /// </summary>
        static Delegate cb_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
#pragma warning disable 0169
        static Delegate GetCalcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler()
        {
            if (cb_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == null)
                cb_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, double>)n_CalcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_);
            return cb_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        }

        /// <summary>
        /// Wraps the two Entry handles with DoNotTransfer and calls the virtual
        /// CalcAngleWithRatios.
        /// </summary>
        static double n_CalcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Entry p0 = GetObject<Entry>(native_p0, JniHandleOwnership.DoNotTransfer);
            Entry p1 = GetObject<Entry>(native_p1, JniHandleOwnership.DoNotTransfer);
            return __this.CalcAngleWithRatios(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for calcAngleWithRatios.
        /// </summary>
        private static IntPtr id_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        [Register("calcAngleWithRatios", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D", "GetCalcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler")]
        public virtual unsafe double CalcAngleWithRatios(Entry p0, Entry p1)
        {
            // The ratios that SetRatios passes are held in the Java object. This wrapper only
            // forwards the two entries and passes no ratio values itself.
            if (id_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
                id_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID(class_ref, "calcAngleWithRatios", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D");
            double result;
            JValue[] jvalues = new JValue[2];
            jvalues[0] = new JValue((Java.Lang.Object) p0);
            jvalues[1] = new JValue((Java.Lang.Object) p1);
            if (this.GetType() == ThresholdType)
                result = JNIEnv.CallDoubleMethod(this.Handle, id_calcAngleWithRatios_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_, jvalues);
            else
                result = JNIEnv.CallNonvirtualDoubleMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "calcAngleWithRatios", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D"), jvalues);
            return result;
        }

        /// <summary>
        /// Delegate for Java calcPointToLineDistance callbacks, created lazily.
        /// </summary>
        static Delegate cb_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
#pragma warning disable 0169
        static Delegate GetCalcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler()
        {
            if (cb_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == null)
                cb_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, double>)n_CalcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_);
            return cb_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        }

        /// <summary>
        /// Converts the three Entry handles to managed wrappers without owning them and forwards
        /// them in order to the managed method.
        /// </summary>
        static double n_CalcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Entry p0 = GetObject<Entry>(native_p0, JniHandleOwnership.DoNotTransfer);
            Entry p1 = GetObject<Entry>(native_p1, JniHandleOwnership.DoNotTransfer);
            Entry p2 = GetObject<Entry>(native_p2, JniHandleOwnership.DoNotTransfer);
            return __this.CalcPointToLineDistance(p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for calcPointToLineDistance, resolved on first call.
        /// </summary>
        private static IntPtr id_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_;
        [Register("calcPointToLineDistance", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D", "GetCalcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Handler")]
        public virtual unsafe double CalcPointToLineDistance(Entry p0, Entry p1, Entry p2)
        {
            if (id_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
                id_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID(class_ref, "calcPointToLineDistance", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D");
            
            double result;
            // Three object slots; their order must match the three Entry parameters in the
            // signature.
            JValue[] jvalues = new JValue[3];
            jvalues[0] = new JValue((Java.Lang.Object) p0);
            jvalues[1] = new JValue((Java.Lang.Object) p1);
            jvalues[2] = new JValue((Java.Lang.Object) p2);
            // This uses the same dispatch rule as the other wrappers: virtual for exactly
            // Approximator, non-virtual on ThresholdClass for subclasses.
            if (this.GetType() == ThresholdType)
                result = JNIEnv.CallDoubleMethod(this.Handle, id_calcPointToLineDistance_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_data_Entry_, jvalues);
            else
                result = JNIEnv.CallNonvirtualDoubleMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "calcPointToLineDistance", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/data/Entry;)D"), jvalues);
            return result;
        }

        /// <summary>
        /// Delegate for the one-argument Java filter overload, used when a managed subclass
        /// overrides Filter(IList).
        /// </summary>
        static Delegate cb_filter_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetFilter_Ljava_util_List_Handler()
        {
            if (cb_filter_Ljava_util_List_ == null)
                cb_filter_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_Filter_Ljava_util_List_);
            return cb_filter_Ljava_util_List_;
        }

        /// <summary>
        /// The return type is IntPtr because the result goes back to Java as a JNI reference, not
        /// as a managed list.
        /// </summary>
        static IntPtr n_Filter_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming java.util.List as a managed IList view without taking ownership
            // of the caller's reference.
            IList<Entry> p0 = Android.Runtime.JavaList<Entry>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // Converts the managed result into a new local reference handed back to the Java
            // caller as the return value.
            return Android.Runtime.JavaList<Entry> .ToLocalJniHandle(__this.Filter(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for filter(List); the two filter overloads need separate IDs because
        /// their signatures differ.
        /// </summary>
        private static IntPtr id_filter_Ljava_util_List_;
        [Register("filter", "(Ljava/util/List;)Ljava/util/List;", "GetFilter_Ljava_util_List_Handler")]
        public virtual unsafe IList<Entry> Filter(IList<Entry> p0)
        {
            if (id_filter_Ljava_util_List_ == IntPtr.Zero)
                id_filter_Ljava_util_List_ = JNIEnv.GetMethodID(class_ref, "filter", "(Ljava/util/List;)Ljava/util/List;");
            // The managed list becomes a JNI local reference that this method owns, so the finally
            // block must release it.
            IntPtr native_p0 = Android.Runtime.JavaList<Entry> .ToLocalJniHandle(p0);
            try
            {
                // A one-slot JValue buffer on the stack; it lives only during this call, which is
                // enough since the Java call completes before return.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                IList<Entry> result;
                // FromJniHandle with TransferLocalRef adopts the local reference that the Java
                // method returns, so no separate delete is needed for the result.
                if (this.GetType() == ThresholdType)
                    result = Android.Runtime.JavaList<Entry> .FromJniHandle(JNIEnv.CallObjectMethod(this.Handle, id_filter_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    result = Android.Runtime.JavaList<Entry> .FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "filter", "(Ljava/util/List;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
                return result;
            }
            finally
            {
                // Runs whether the call returns or throws, releasing the argument reference. The
                // result has already been wrapped, so deleting native_p0 does not affect it.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Delegate for the filter overload that also takes a double, created on first request.
        /// </summary>
        static Delegate cb_filter_Ljava_util_List_D;
#pragma warning disable 0169
        static Delegate GetFilter_Ljava_util_List_DHandler()
        {
            if (cb_filter_Ljava_util_List_D == null)
                cb_filter_Ljava_util_List_D = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, double, IntPtr>)n_Filter_Ljava_util_List_D);
            return cb_filter_Ljava_util_List_D;
        }

        /// <summary>
        /// The double arrives as a JNI primitive and needs no conversion; only the list handle is
        /// wrapped.
        /// </summary>
        static IntPtr n_Filter_Ljava_util_List_D(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, double p1)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<Entry> p0 = Android.Runtime.JavaList<Entry>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            return
                Android.Runtime.JavaList<Entry> .ToLocalJniHandle(
                    __this.Filter(p0, (double) p1));
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for filter(List, double).
        /// </summary>
        private static IntPtr id_filter_Ljava_util_List_D;
        [Register("filter", "(Ljava/util/List;D)Ljava/util/List;", "GetFilter_Ljava_util_List_DHandler")]
        public virtual unsafe IList<Entry> Filter(IList<Entry> p0, double p1)
        {
            if (id_filter_Ljava_util_List_D == IntPtr.Zero)
                id_filter_Ljava_util_List_D = JNIEnv.GetMethodID(class_ref, "filter", "(Ljava/util/List;D)Ljava/util/List;");
            // The argument list is turned into an owned local reference, released in the finally
            // block below.
            IntPtr native_p0 = Android.Runtime.JavaList<Entry> .ToLocalJniHandle(p0);
            try
            {
                // Slot 0 holds the list reference and slot 1 the double, matching the
                // (Ljava/util/List;D) signature order.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(p1);
                IList<Entry> result;
                // This branch follows the same dispatch rule as the other wrappers, and the
                // returned Java list is adopted through TransferLocalRef.
                if (this.GetType() == ThresholdType)
                    result = Android.Runtime.JavaList<Entry> .FromJniHandle(JNIEnv.CallObjectMethod(this.Handle, id_filter_Ljava_util_List_D, __args), JniHandleOwnership.TransferLocalRef);
                else
                    result = Android.Runtime.JavaList<Entry> .FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "filter", "(Ljava/util/List;D)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
                return result;
            }
            finally
            {
                // Releases the argument reference on both success and exception paths.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Delegate for Java setRatios callbacks into a managed override.
        /// </summary>
        static Delegate cb_setRatios_FF;
#pragma warning disable 0169
        static Delegate GetSetRatios_FFHandler()
        {
            if (cb_setRatios_FF == null)
                cb_setRatios_FF = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float, float>)n_SetRatios_FF);
            return cb_setRatios_FF;
        }

        static void n_SetRatios_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
        {
            // The managed wrapper is fetched without ownership and the two floats are forwarded
            // unchanged.
            GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetRatios(p0, p1);
        }
#pragma warning restore 0169

        private static IntPtr id_setRatios_FF;
        /// <summary>
        /// Signature (FF)V: two floats and no return value.
        /// </summary>
        [Register("setRatios", "(FF)V", "GetSetRatios_FFHandler")]
        public virtual unsafe void SetRatios(float p0, float p1)
        {
            if (id_setRatios_FF == IntPtr.Zero)
                id_setRatios_FF = JNIEnv.GetMethodID(class_ref, "setRatios", "(FF)V");
            // Both floats go into JValue slots in parameter order. Nothing is stored on the
            // managed side, so later ratio-based Java calls read the values from the Java object.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            // A void call needs no result handling; only the dispatch choice differs between plain
            // and subclassed instances.
            if (this.GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(this.Handle, id_setRatios_FF, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setRatios", "(FF)V"), __args);
        }

        /// <summary>
        /// Delegate for Java setTolerance callbacks, built lazily.
        /// </summary>
        static Delegate cb_setTolerance_D;
#pragma warning disable 0169
        static Delegate GetSetTolerance_DHandler()
        {
            if (cb_setTolerance_D == null)
                cb_setTolerance_D = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, double>)n_SetTolerance_D);
            return cb_setTolerance_D;
        }

        static void n_SetTolerance_D(IntPtr jnienv, IntPtr native__this, double p0)
        {
            // Forwards the double to the virtual managed SetTolerance so an override receives it.
            GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTolerance(p0);
        }
#pragma warning restore 0169

        private static IntPtr id_setTolerance_D;
        /// <summary>
        /// Signature (D)V: one double and no return value.
        /// </summary>
        [Register("setTolerance", "(D)V", "GetSetTolerance_DHandler")]
        public virtual unsafe void SetTolerance(double p0)
        {
            if (id_setTolerance_D == IntPtr.Zero)
                id_setTolerance_D = JNIEnv.GetMethodID(class_ref, "setTolerance", "(D)V");
            // One stack slot holds the tolerance. The value is passed unchecked, so any range rule
            // belongs to the Java method.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            if (this.GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(this.Handle, id_setTolerance_D, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setTolerance", "(D)V"), __args);

        }

        /// <summary>
        /// Delegate for Java setType callbacks into managed overrides.
        /// </summary>
        static Delegate cb_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_;
#pragma warning disable 0169
        static Delegate GetSetType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_Handler()
        {
            if (cb_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_ == null)
                cb_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_);
            return cb_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_;
        }

        static void n_SetType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The enum handle becomes an ApproximatorType wrapper without ownership, so the
            // managed override receives a typed constant.
            Approximator.ApproximatorType p0 = GetObject<Approximator.ApproximatorType>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetType(p0);
        }
#pragma warning restore 0169

        private static IntPtr id_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_;
        /// <summary>
        /// Takes an ApproximatorType and returns void; the enum is passed as an object reference.
        /// </summary>
        [Register("setType", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;)V", "GetSetType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_Handler")]
        public virtual unsafe void SetType(Approximator.ApproximatorType p0)
        {
            if (id_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_ == IntPtr.Zero)
                id_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_ = JNIEnv.GetMethodID(class_ref, "setType", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;)V");
            JValue* __args = stackalloc JValue[1];
            // The enum constant is passed as a Java object reference, and the cast selects the
            // object JValue constructor.
            __args[0] = new JValue((Java.Lang.Object) p0);
            if (this.GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(this.Handle, id_setType_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setType", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;)V"), __args);

        }

        /// <summary>
        /// Delegate for Java setup callbacks, which take an enum and a double.
        /// </summary>
        static Delegate cb_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D;
#pragma warning disable 0169
        static Delegate GetSetup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_DHandler()
        {
            if (cb_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D == null)
                cb_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, double>)n_Setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D);
            return cb_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D;
        }

        static void n_Setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, double p1)
        {
            Approximator __this = GetObject<Approximator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Approximator.ApproximatorType p0 = GetObject<Approximator.ApproximatorType>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Forwards both converted arguments to the virtual Setup in their original order.
            __this.Setup(p0, p1);
        }
#pragma warning restore 0169

        private static IntPtr id_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D;
        /// <summary>
        /// Setup takes the same argument pair as the two-argument constructor, so it sets both
        /// values on an already created instance.
        /// </summary>
        [Register("setup", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V", "GetSetup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_DHandler")]
        public virtual unsafe void Setup(Approximator.ApproximatorType p0, double p1)
        {
            if (id_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D == IntPtr.Zero)
                id_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D = JNIEnv.GetMethodID(class_ref, "setup", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V");
            // Slot 0 is the enum reference and slot 1 the double, in signature order.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue((Java.Lang.Object) p0);
            __args[1] = new JValue(p1);
            if (this.GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(this.Handle, id_setup_Lcom_github_mikephil_charting_data_filter_Approximator_ApproximatorType_D, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(this.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setup", "(Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;D)V"), __args);

        }

        /// <summary>
        /// Wraps the nested Java enum Approximator$ApproximatorType; the $ in the JNI name marks it
        /// as a nested class of Approximator.
        /// </summary>
        [Register("com/github/mikephil/charting/data/filter/Approximator$ApproximatorType", DoNotGenerateAcw = true)]
        public sealed class ApproximatorType : Java.Lang.Enum
        {
            /// <summary>
            /// Cached static field IDs, one per enum constant, each resolved on the first read of
            /// its property.
            /// </summary>
            static IntPtr DOUGLAS_PEUCKER_jfieldId;
            static IntPtr NONE_jfieldId;
            internal static IntPtr java_class_handle;
            /// <summary>
            /// The enum has its own class reference, separate from Approximator's, because its
            /// fields and static methods belong to the nested Java class.
            /// </summary>
            internal static IntPtr class_ref => JNIEnv.FindClass("com/github/mikephil/charting/data/filter/Approximator$ApproximatorType", ref java_class_handle);

            protected override IntPtr ThresholdClass => class_ref;

            protected override Type ThresholdType => typeof(ApproximatorType);
            /// <summary>
            /// Internal, so instances come only from reading the Java enum constants through the
            /// members below, not from user code.
            /// </summary>
            internal ApproximatorType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register("DOUGLAS_PEUCKER")]
            public static ApproximatorType DouglasPeucker
            {
                get
                {
                    // Resolves the static field ID once; the type descriptor must name this enum
                    // class or the lookup fails.
                    if (DOUGLAS_PEUCKER_jfieldId == IntPtr.Zero)
                        DOUGLAS_PEUCKER_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DOUGLAS_PEUCKER", "Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;");
                    // Each read fetches the static field again as a local reference, and
                    // TransferLocalRef lets GetObject take ownership of it.
                    return GetObject<ApproximatorType>(JNIEnv.GetStaticObjectField(class_ref, DOUGLAS_PEUCKER_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }
            [Register("NONE")]
            public static ApproximatorType None
            {
                get
                {
                    // Same lazy field-ID lookup as DouglasPeucker, for the NONE constant.
                    if (NONE_jfieldId == IntPtr.Zero)
                        NONE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NONE", "Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;");
                    return GetObject<ApproximatorType>(JNIEnv.GetStaticObjectField(class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached static method ID for the enum's valueOf.
            /// </summary>
            private static IntPtr id_valueOf_Ljava_lang_String_;
            [Register("valueOf", "(Ljava/lang/String;)Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;", "")]
            public static unsafe ApproximatorType ValueOf(string p0)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;");
                // The managed string becomes a Java string local reference, released in the
                // finally block.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_p0);
                    // Standard Java enum valueOf throws when the name matches no constant. On a
                    // match, the returned constant's local reference is adopted through
                    // TransferLocalRef.
                    return GetObject<ApproximatorType>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases the temporary Java string on both the normal and the exception
                    // path.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            private static IntPtr id_values;
            [Register("values", "()[Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;", "")]
            public static ApproximatorType[] Values()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/github/mikephil/charting/data/filter/Approximator$ApproximatorType;");
                // Calls Java values(), which returns the constants in declaration order, then
                // GetArray converts the returned Java array into a managed ApproximatorType[],
                // taking ownership of its local reference.
                return (ApproximatorType[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(ApproximatorType));
            }
        }
    }
}
