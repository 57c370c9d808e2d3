/*
 * Drives a rubber scale station from the command line: each argument becomes the barcode, the scan
 * flag is pulsed true then false, then manual weighing is pulsed once, printing each raised event.
 */
using System;
using ControllerLib.Business.Scales;

using (var station = new RubberScaleAttribute())
{
    station.PropertyChanged += (sender, e) => Console.WriteLine($"changed: {e.PropertyName}");
    station.ScanCompleteFlagChange += () => Console.WriteLine($"scan complete: {station.Barcode}");
    station.MScaleCompleteFlagChange += () => Console.WriteLine("manual weighing complete");
    station.Auto = true;
    foreach (var barcode in args)
    {
        station.Barcode = barcode;
        // The true-then-false pair makes the falling edge that the tests expect to raise
        // ScanCompleteFlagChange.
        station.ScanCompleteFlag = true;
        station.ScanCompleteFlag = false;
    }
    station.MScaleCompleteFlag = true;
    station.MScaleCompleteFlag = false;
}
