/*
 * Collects one day's detailed data: the date, timestamped activity readings and sleep readings,
 * plus a Version that starts at 1. The constructor creates both lists so the Add methods work at
 * once; assigning null through a list setter makes them throw.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public class ActivityData
  {
    private DateTime activityDate;

    private List<ActivityReading> activityReadings;

    private List<SleepDataReading> sleepData;

    private int version = 1;

    public ActivityData()
    {
      ActivityReadings = new List<ActivityReading>();
      SleepData = new List<SleepDataReading>();
    }

    public DateTime ActivityDate
    {
      get => activityDate;
      set => activityDate = value;
    }

    public List<ActivityReading> ActivityReadings
    {
      get => activityReadings;
      set => activityReadings = value;
    }

    public List<SleepDataReading> SleepData
    {
      get => sleepData;
      set => sleepData = value;
    }

    public int Version
    {
      get => version;
      set => version = value;
    }

    public void AddActivityReading(ActivityReading reading)
    {
      ActivityReadings.Add(reading);
    }

    /// <summary>
    /// Appends in the order given; a null sequence throws ArgumentNullException.
    /// </summary>
    public void AddSleepData(IEnumerable<SleepDataReading> readings)
    {
      SleepData.AddRange(readings);
    }
  }
}
