/*
 * Event argument classes that each carry one read-only object, a toolbar group or a report, to
 * handlers.
 */
using System;
using core;
using core.data;
using core.interfaces;
using interfaces;

namespace guicore.interfaces
{
    public class ToolbarGroupArgs : ParamEventArgs
    {
        private ToolbarGroup FToolBarGroup;

        public ToolbarGroup ToolBarGroup
        {
            get { return FToolBarGroup; }
        }

        /// <summary>
        /// The cast fixes which ParamEventArgs constructor the null argument binds to.
        /// </summary>
        public ToolbarGroupArgs(ToolbarGroup toolBarGroup)
            : base((EventHandler)null)
        {
            FToolBarGroup = toolBarGroup;
        }
    }

    public class ShowTicketArgs : ParamEventArgs
    {
        private Report FTicket;

        public Report Ticket
        {
            get { return FTicket; }
        }

        public ShowTicketArgs(Report ticket)
            : base((EventHandler)null)
        {
            FTicket = ticket;
        }
    }
}
