/*
 * Holds the live state of a rubber weighing station on top of ScaleAttribute: mode flags, sensor
 * and run signals, scan progress and the current barcode. Each flag-style property raises
 * PropertyChanged only when its value really changes, so bound views refresh once per change.
 * ScanCompleteFlag and MScaleCompleteFlag also raise their own parameterless events on a
 * true-to-false transition, which signals the end of a scan or of a manual weighing cycle. Plain
 * auto-properties such as RubberChecks, RemoteCall and RubberSNum notify no one. Dispose clears
 * all three event fields but leaves every value in place.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ControllerLib.Business.Scales
{
    public class RubberScaleAttribute : ScaleAttribute, INotifyPropertyChanged, IDisposable
    {
        private bool _Auto = false;
        /// <summary>
        /// The setter compares before assigning, so writing the current value again raises nothing;
        /// every notifying property below follows this pattern.
        /// </summary>
        public bool Auto
        {
            get { return _Auto; }
            set
            {
                if (_Auto != value)
                {
                    _Auto = value;
                    OnPropertyChanged(nameof(Auto));
                }
            }
        }
        private bool _Manual = false;
        public bool Manual
        {
            get { return _Manual; }
            set
            {
                if (_Manual != value)
                {
                    _Manual = value;
                    OnPropertyChanged(nameof(Manual));
                }
            }
        }
        private bool _ScaleSensor = false;
        /// <summary>
        /// 地磅感应
        /// </summary>
        public bool ScaleSensor
        {
            get { return _ScaleSensor; }
            set
            {
                if (_ScaleSensor != value)
                {
                    _ScaleSensor = value;
                    OnPropertyChanged(nameof(ScaleSensor));
                }
            }
        }

        private bool _ConveyorSensor = false;
        /// <summary>
        /// 传送带感应
        /// </summary>
        public bool ConveyorSensor
        {
            get { return _ConveyorSensor; }
            set
            {
                if (_ConveyorSensor != value)
                {
                    _ConveyorSensor = value;
                    OnPropertyChanged(nameof(ConveyorSensor));
                }
            }
        }

        private bool _ScaleRun = false;
        /// <summary>
        /// 地磅启动
        /// </summary>
        public bool ScaleRun
        {
            get { return _ScaleRun; }
            set
            {
                if (_ScaleRun != value)
                {
                    _ScaleRun = value;
                    OnPropertyChanged(nameof(ScaleRun));
                }
            }
        }

        private bool _ConveyorRun = false;
        /// <summary>
        /// 传送带启动
        /// </summary>
        public bool ConveyorRun
        {
            get { return _ConveyorRun; }
            set
            {
                if (_ConveyorRun != value)
                {
                    _ConveyorRun = value;
                    OnPropertyChanged(nameof(ConveyorRun));
                }
            }
        }

        /// <summary>
        /// Has no initializer and stays null until a caller assigns it, so it must be set before it
        /// is indexed.
        /// </summary>
        public Dictionary<string, string[]> RubberChecks { get; set; }

        public bool RemoteCall { get; set; } = false;

        /// <summary>
        /// As an auto-property, setting it raises no PropertyChanged, unlike the backed flags
        /// above.
        /// </summary>
        public bool RubberProcessEnd { get; set; } = false;


        /// <summary>
        /// PLC扫码是否完成
        /// </summary>
        public bool ScanRubberBarcode { get; set; } = false;
        /// <summary>
        /// pc分类扫码序号
        /// </summary>
        public int RubberSNum { get; set; } = 1;
        /// <summary>
        /// pc扫码
        /// </summary>
        public string ScanGeneralBarcode { get; set; } = "";
        /// <summary>
        /// Handlers receive no sender and no value; they only learn that the falling edge happened.
        /// </summary>
        public delegate void ValueChangeEventArgs();
        /// <summary>
        /// 冰箱密封圈扫码完成信号
        /// </summary>
        public event ValueChangeEventArgs ScanCompleteFlagChange;
        private bool _ScanCompleteFlag = false;
        /// <summary>
        /// 冰箱密封圈扫码完成信号
        /// </summary>
        public bool ScanCompleteFlag { 
            get { return _ScanCompleteFlag; } 
            set 
            {
                if (_ScanCompleteFlag != value)
                {
                    // Fires only on a falling edge: false to true raises no event, true to false
                    // invokes it. The event runs before the field is updated, so a handler that
                    // reads ScanCompleteFlag still sees true, and PropertyChanged follows
                    // afterwards.
                    if (_ScanCompleteFlag&&value==false)
                    {
                        ScanCompleteFlagChange?.Invoke();
                    }
                    _ScanCompleteFlag = value;
                    OnPropertyChanged(nameof(ScanCompleteFlag));
                }
            } 
        }

        private bool _MScaleLinkState = false;
        /// <summary>
        /// 手动称重联机状态
        /// </summary>
        public bool MScaleLinkState
        {
            get { return _MScaleLinkState; }
            set
            {
                if (_MScaleLinkState != value)
                {
                    _MScaleLinkState = value;
                    OnPropertyChanged(nameof(MScaleLinkState));
                }
            }
        }
        /// <summary>
        /// Raised on the same falling-edge rule as ScanCompleteFlagChange, when MScaleCompleteFlag
        /// goes from true to false.
        /// </summary>
        public event ValueChangeEventArgs MScaleCompleteFlagChange;
        private bool _MScaleCompleteFlag = false;
        public bool MScaleCompleteFlag
        {
            get { return _MScaleCompleteFlag; }
            set
            {
                if (_MScaleCompleteFlag != value)
                {
                    // As with the scan flag, subscribers run while the field still holds true,
                    // before the new value is stored and before PropertyChanged is raised.
                    if (_MScaleCompleteFlag && value == false)
                    {
                        MScaleCompleteFlagChange?.Invoke();
                    }
                    _MScaleCompleteFlag = value;
                    OnPropertyChanged(nameof(MScaleCompleteFlag));
                }
            }
        }

        private string _Barcode = "";
        public string Barcode
        {
            get { return _Barcode; }
            set
            {
                if (_Barcode != value)
                {
                    _Barcode = value;
                    OnPropertyChanged(nameof(Barcode));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName would supply the caller's name when the argument is omitted, but every
        /// setter here passes nameof explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes a change with no subscribers a silent no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Detaches the bound views and the completion handlers, so a disposed station calls no one.
        /// </summary>
        public void Dispose()
        {
            // Event fields can be set to null only inside their declaring class. After this, the
            // setters still store new values but raise no notifications, and no property is reset.
            PropertyChanged = null;
            ScanCompleteFlagChange = null;
            MScaleCompleteFlagChange = null;
        }
    }
}
