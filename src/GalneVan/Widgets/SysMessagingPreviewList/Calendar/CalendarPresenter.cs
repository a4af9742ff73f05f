/*
 * Builds calendar grid rows from appointment items and looks appointments up by ID through a
 * caller-supplied handler. AddCalendar creates the shared DTCalendar schema on its first call and
 * fills each new row from one AppointmentItem. GetCalendarFromID hands the lookup to whichever
 * handler is attached to eOnGetCalendar. ItemInfo and SubInfo are plain holders for a time span,
 * its text, its colour split into channels and an attached appointment reference.
 */
using System;
using System.Collections.Generic;
using TORTEZA.SysMessagingItems;
using System.Data;




namespace GalneVan.Widgets.SysMessagingPreviewList.Calendar
{
    //Defines Presenter For Calendar.
	internal class CalendarPresenter
	{
        //Delegate 
        #region Event Declartion
        internal delegate object OnGettingCalendar(object p_obj);
        /// <summary>
        /// Raised by GetCalendarFromID with the appointment ID, and the handler must return an
        /// AppointmentItem or the cast fails and null comes back. With several handlers attached,
        /// only the last one's return value is used.
        /// </summary>
        internal event OnGettingCalendar eOnGetCalendar;
        #endregion

        /// <summary>
        /// Schema source for AddCalendar; it stays null until the first AddCalendar call and is
        /// then reused for every later row.
        /// </summary>
        internal DataTable DTCalendar;

        #region Constructor
        public CalendarPresenter()
		{
            DTCalendar = null;
        }
        #endregion

        # region Adding Calandar
        internal DataRow AddCalendar(object p_objCalItem)
        {
            //The Name Of Method
            string methodName = "AddCalendar";
            //Declaring AppointmentItem As Null
            AppointmentItem appoinmentItem = null;
            //Declaring DataRow As Null
            DataRow dataRow = null;
            try
            {
                // An argument that is not an AppointmentItem throws here and the method returns
                // null. A null argument passes the cast and fails later at Attachments, after the
                // row already exists.
                appoinmentItem = (AppointmentItem)p_objCalItem;

                if (DTCalendar == null)
                {
                    DTCalendar = DataStore.GetEmptyCalendarFieldsDT();
                }
                //Adding New RowfOR DTCalendar 
                dataRow = DTCalendar.NewRow();
                dataRow["CheckItem"] = false;
                //Checking Null Value For Attachment List
                if (appoinmentItem.Attachments != null && appoinmentItem.Attachments.Count > 0)
                {
                    dataRow["IsAttachment"] = true;
                }
                else
                {
                    dataRow["IsAttachment"] = false;
                }

                dataRow["Subject"] = appoinmentItem.Subject;
                dataRow["Category"] = appoinmentItem.Categories;
                dataRow["StartDate"] = appoinmentItem.Start;
                dataRow["End"] = appoinmentItem.End;
                dataRow["Location"] = appoinmentItem.Location;
                //Adding CalendarID And RecPattern DetailsTo DTCalender 
                dataRow["CalendarID"] = appoinmentItem.Appointment_ID;
                // RecPattern stores only the IsRecurring flag, not the recurrence details.
                dataRow["RecPattern"] = appoinmentItem.IsRecurring;
                
            }
            catch (Exception limEx)
            {
                //Logging Error
                MainUserControl.LogError("CalendarPresenter", methodName, limEx);
            }
            // Rows come from NewRow but are not added to DTCalendar, so the caller must add them
            // to Rows. On a failure the partial row is returned, for example with only CheckItem
            // set if Attachments could not be read.
            return dataRow;
        }
        #endregion

        # region GetCalendarFromID 
        /// <summary>
        /// Creates AppointmentItem From  AppointmentID
        /// </summary>
        /// <param name="p_objAppointID">object of type AppointmentID</param>
        /// <returns>object of AppointmentItem</returns>
        internal AppointmentItem GetCalendarFromID(AppointmentID p_objAppointID)
        {
            //FunctionName
            string methodName = "GetCalendarFromID";
            AppointmentItem objAppointmentItem = null;
            
            try
            {

                if (p_objAppointID != null)
                {
                    if (eOnGetCalendar != null)
                    {
                        objAppointmentItem=(AppointmentItem)eOnGetCalendar(p_objAppointID);
                        
                    }
                }
            }
            catch (Exception limEx)
            { 
                //Loggigng Error
                  MainUserControl.LogError("CalendarPresenter",methodName, limEx);
            }
            // Null when the ID is null, no handler is attached, or the handler throws or returns
            // something other than an AppointmentItem.
            return objAppointmentItem;
        }
        #endregion
	}

    internal class ItemInfo
    {
        internal DateTime StartTime, EndTime;
        internal string Text;
        public ItemInfo()
        {
            f_objSubInfo =null;
        }

        public ItemInfo(DateTime startTime, DateTime endTime, string text, System.Drawing.Color color)
        {
            f_objSubInfo = null;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.Text = text;
            // The colour is kept as four integer channels, each 0-255, instead of a Color value.
            this.A = color.A;
            this.R = color.R;
            this.G = color.G;
            this.B = color.B;
        }
        internal Int32 A, R, G, B;

        /// <summary>
        /// Both constructors leave this null, so callers attach it afterwards.
        /// </summary>
        internal SubInfo f_objSubInfo;
    }

    internal class SubInfo
    {
        public SubInfo()
        {

            ObjAppointID =null;
        }
            internal object ObjAppointID;

    }

}
