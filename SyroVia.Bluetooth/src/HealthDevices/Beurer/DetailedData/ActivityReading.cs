/*
 * Plain data holder for one activity sample: step count, calories burned and walking distance,
 * with the time they apply to. The detailed-data handler gets one from each step-data header
 * message through ToActivityReading.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  /// <summary>
  /// Represents a single activity reading.
  /// </summary>
  public class ActivityReading
  {
    private float caloriesBurned;

    private int stepCount;

    private DateTime timestamp;

    private float walkingDistance;

    public float CaloriesBurned
    {
      get => caloriesBurned;
      set => caloriesBurned = value;
    }

    public int StepCount
    {
      get => stepCount;
      set => stepCount = value;
    }

    public DateTime Timestamp
    {
      get => timestamp;
      set => timestamp = value;
    }

    public float WalkingDistance
    {
      get => walkingDistance;
      set => walkingDistance = value;
    }
  }
}
