/*
 * Turns the stream of detailed-data replies for one day into an ActivityData, one message per
 * Handle call. A small state machine starts in InitialActivity and moves to Header once a period,
 * sleep or step header message arrives. It ends in Complete when a period covers 23:45 to
 * midnight, or in Waiting straight away when the day is reported empty. Handle returns true when
 * it used the message and false otherwise; nothing resets the state or Reading, so each instance
 * serves a single pass.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  /// <summary>
  /// Responsible for parsing the chunks of data from the device when initiating data collection.
  /// </summary>
  public class GetDetailedDataResponseCommandHandler
  {
    private enum ProcessReadingState
    {
      InitialActivity,

      Header,

      Waiting,

      Complete
    }

    private ProcessReadingState activityState = ProcessReadingState.InitialActivity;

    /// <summary>
    /// Flips after every empty-period or sleep message and is passed to the sleep parser to say
    /// which kind is expected next.
    /// </summary>
    private bool awaitingSleep = true;

    /// <summary>
    /// Set by a step header and cleared by a footer, so a footer is accepted only after a header.
    /// </summary>
    private bool headerPresent;

    private DateTime currentActivityDate;

    private readonly ActivityData reading = new ActivityData();

    public DateTime CurrentActivityDate
    {
      get => currentActivityDate;
      set => currentActivityDate = value;
    }

    /// <summary>
    /// Waiting, reached only from an empty day, counts as complete too.
    /// </summary>
    public bool IsComplete => activityState == ProcessReadingState.Complete
                              || activityState == ProcessReadingState.Waiting;

    public ActivityData Reading => reading;

    public bool Handle(byte[] data)
    {
      // Copied on every call, so CurrentActivityDate must be set before the first message for it
      // to reach Reading.
      Reading.ActivityDate = CurrentActivityDate;
      switch (activityState)
      {
        case ProcessReadingState.InitialActivity:
          if (EmptyDayDetailedDataResponseCommand.FromByteArray(data, out var emptyDayCommand))
          {
            activityState = ProcessReadingState.Waiting;
            return true;
          }

          if (EmptyTimePeriodDetailedDataResponseCommand.FromByteArray(data, out var emptyTimePeriodCommand))
          {
            return Handle(emptyTimePeriodCommand);
          }

          if (SleepDetailedDataResponseCommand.FromByteArray(data, awaitingSleep, out var sleepActivityCommand))
          {
            return Handle(sleepActivityCommand);
          }

          if (StepDataHeaderDetailedDataResponseCommand.FromByteArray(data, out var dailyHeaderCommand))
          {
            return Handle(dailyHeaderCommand);
          }

          return false;

        case ProcessReadingState.Header:
          // Footers are matched only in this state and only after a header; in InitialActivity a
          // footer is rejected.
          if (EmptyTimePeriodDetailedDataResponseCommand.FromByteArray(data, out var emptyTimePeriodCommand2))
          {
            return Handle(emptyTimePeriodCommand2);
          }

          if (SleepDetailedDataResponseCommand.FromByteArray(data, awaitingSleep, out var sleepActivityCommand2))
          {
            return Handle(sleepActivityCommand2);
          }

          if (StepDataHeaderDetailedDataResponseCommand.FromByteArray(data, out var dailyHeaderCommand2))
          {
            return Handle(dailyHeaderCommand2);
          }

          if (headerPresent)
          {
            if (StepDataFooterDetailedDataResponseCommand.FromByteArray(data, out var dailyFooterCommand))
            {
              return Handle(dailyFooterCommand);
            }
          }

          return false;
        case ProcessReadingState.Complete:
          // Data reading already complete - shouldn't receive any more messages.
        case ProcessReadingState.Waiting:
          return false;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private bool Handle(EmptyTimePeriodDetailedDataResponseCommand command)
    {
      HandleActivityState(command);
      awaitingSleep = !awaitingSleep;
      return true;
    }

    private bool Handle(SleepDetailedDataResponseCommand command)
    {
      Reading.AddSleepData(command.Values);
      HandleActivityState(command);
      awaitingSleep = !awaitingSleep;
      return true;
    }

    private bool Handle(StepDataFooterDetailedDataResponseCommand command)
    {
      HandleActivityState(command);
      headerPresent = false;
      return true;
    }

    private bool Handle(StepDataHeaderDetailedDataResponseCommand command)
    {
      activityState = ProcessReadingState.Header;
      Reading.AddActivityReading(command.ToActivityReading());
      headerPresent = true;
      return true;
    }

    private void HandleActivityState(TimePeriodDetailedDataResponseCommandBase command)
    {
      // Complete only for the period 23:45 to TimeSpan.FromDays(1), e.g. a footer ending at 24:00;
      // a period from 12:00 to 12:15 keeps the state at Header.
      activityState = command.ActivityStart == new TimeSpan(23, 45, 0) && command.ActivityEnd == TimeSpan.FromDays(1)
                          ? ProcessReadingState.Complete
                          : ProcessReadingState.Header;
    }
  }
}
