/*
 * Checks the notification rules of RubberScaleAttribute: completion events fire on a true-to-false
 * change of their flag, PropertyChanged fires only when a value really changes, and Dispose
 * detaches subscribers.
 */
using System.Collections.Generic;
using ControllerLib.Business.Scales;
using Xunit;

public class RubberScaleAttributeTests
{
    [Fact]
    public void ScanCompleteFlagChangeFiresOnTheFallingEdgeWhileTheFlagStillReadsTrue()
    {
        var station = new RubberScaleAttribute();
        var flagSeenByHandler = new List<bool>();
        // Records the flag's value at the moment the handler runs; a single true entry shows the
        // event fires before the flag reads false.
        station.ScanCompleteFlagChange += () => flagSeenByHandler.Add(station.ScanCompleteFlag);

        station.ScanCompleteFlag = true;
        Assert.Empty(flagSeenByHandler);
        station.ScanCompleteFlag = false;
        Assert.Equal(new[] { true }, flagSeenByHandler);
    }

    [Fact]
    public void MScaleCompleteFlagChangeFiresOnceForTrueToFalseAndNotForARepeatedFalse()
    {
        var station = new RubberScaleAttribute();
        var count = 0;
        station.MScaleCompleteFlagChange += () => count++;

        station.MScaleCompleteFlag = true;
        Assert.Equal(0, count);
        station.MScaleCompleteFlag = false;
        // A second false is not a change, so the count must stay at one.
        station.MScaleCompleteFlag = false;
        Assert.Equal(1, count);
    }

    [Fact]
    public void PropertyChangedIsRaisedOnlyWhenTheValueChanges()
    {
        var station = new RubberScaleAttribute();
        var names = new List<string>();
        station.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

        station.Auto = true;
        station.Auto = true;
        station.Barcode = "abc";
        // The comparison is case-sensitive: "abc" to "ABC" counts as a change, so two Barcode
        // entries are expected.
        station.Barcode = "ABC";
        station.Barcode = "ABC";
        Assert.Equal(new[] { "Auto", "Barcode", "Barcode" }, names);
    }

    [Fact]
    public void DisposeDetachesPropertyChangedAndCompletionHandlers()
    {
        var station = new RubberScaleAttribute();
        var count = 0;
        station.PropertyChanged += (sender, e) => count++;
        station.ScanCompleteFlagChange += () => count++;

        // Only PropertyChanged fires here, because the rising edge raises no completion event, so
        // the count is one.
        station.ScanCompleteFlag = true;
        Assert.Equal(1, count);
        station.Dispose();
        // After Dispose, neither this property change nor its falling edge may reach a handler.
        station.ScanCompleteFlag = false;
        Assert.Equal(1, count);
    }
}
