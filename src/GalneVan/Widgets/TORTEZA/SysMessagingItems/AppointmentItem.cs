using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A calendar appointment as the calendar list reads it.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        public AppointmentID Appointment_ID { get; set; }

        public string Location { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Categories { get; set; }

        public bool IsRecurring { get; set; }
    }

    /// <summary>
    /// Identifies an appointment; the calendar list only hands it back to the host, which
    /// fills it with whatever identifies the appointment in its store.
    /// </summary>
    public class AppointmentID
    {
    }
}
