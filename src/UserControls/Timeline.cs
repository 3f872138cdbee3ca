using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EveMeep3Main;
using EveAPI;
using EveAPI.API;
namespace EveMeep3Main.UserControls
{
	public partial class Timeline: UserControl
	{
		#region Members
		private TimePeriod timeLength= TimePeriod.Day;
		private int headerHeight= 30;
		private int minrowHeight= 6;
		private int lineThickness= 1;
		private bool gridLines= true;
		private bool multiselect= true;
		private Color gridColor= Color.Gray;
		private Color headerColor= Color.Transparent;
		private DateTime startDate= new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1 );
		private string filter= string.Empty;
		private Dictionary<Rectangle, int> Headers= new Dictionary<Rectangle, int>();
		private bool drag= false;
		private long m_selectedJob= -1;
		/// <summary>
		/// The flag is static, so suspending refresh on one Timeline also blocks every other
		/// instance until ResumeRefresh.
		/// </summary>
		private static bool allowRefresh= true;

		//drawing state calculated on each paint
		private int rowHeight;
		private int totalHeight;
		private int totalWidth;
		private SolidBrush gridBrush;
		private SolidBrush headerBrush;
		private Pen gridPen;
		private Font headerFont= new Font( "Microsoft Sans Serif", 8 );
		private Font jobFont= new Font( "Courier New", 8 );
		private DateTime endDate;
		private Rectangle m_selection;
		private Point porigin;

		//these store the actual data of the items placed around the timeline
		public List<long> FilteredJobs= new List<long>();
		public Dictionary<string, long> RowNames= new Dictionary<string, long>();
		public Dictionary<long, TimelineRow> RowItems= new Dictionary<long, TimelineRow>();

		//these store the data for the rows and jobs currently being displayed
		private Dictionary<Rectangle, long> DisplayedJobs= new Dictionary<Rectangle, long>();
		private Dictionary<int,TimelineRow> DisplayedRows= new Dictionary<int, TimelineRow>();

		#endregion
		#region Events
		
		public class TimelineClickEventArgs: EventArgs
		{
			public long ClickedID;
			public TimelineClickEventArgs( long clickedID ) => ClickedID = clickedID;
		}

		public event EventHandler OnRowChanged;
		public event EventHandler OnLoadingFinished;
		public event EventHandler<TimelineClickEventArgs> HeaderClickedEvent;private void RaiseHeaderClickedEvent(object sender, long headerID) =>RaiseHeaderClickedEvent(sender, new TimelineClickEventArgs(headerID));private void RaiseHeaderClickedEvent(object sender, TimelineClickEventArgs args ) => HeaderClickedEvent?.Invoke( sender, args );
		public event EventHandler<TimelineClickEventArgs> JobClickedEvent;private void RaiseJobClickedEvent(object sender, long jobID) =>RaiseJobClickedEvent(sender, new TimelineClickEventArgs(jobID));private void RaiseJobClickedEvent(object sender, TimelineClickEventArgs args ) => JobClickedEvent?.Invoke( sender, args );
		#endregion
		#region UI

		public Rectangle Selection
		{
			set
			{
				m_selection= value;
				// AutoScrollPosition is negative when scrolled, so subtracting it turns client
				// coordinates into the content coordinates used by DisplayedJobs.
				m_selection.Offset( -AutoScrollPosition.X, -AutoScrollPosition.Y );
				Refresh();
			}
			get
			{
				return m_selection;
			}
		}

		public int MinRowHeight
		{
			set
			{
				minrowHeight= value;
				Refresh();
			}
			get
			{
				return minrowHeight;
			}
		}

		public int LineThickness
		{
			set
			{
				lineThickness= value;
				Refresh();
			}
			get
			{
				return lineThickness;
			}
		}

		public bool GridLines
		{
			set
			{
				gridLines= value;
				Refresh();
			}
			get
			{
				return gridLines;
			}
		}

		public bool Multiselect
		{
			set
			{
				multiselect= value;
			}
			get
			{
				return multiselect;
			}
		}


		public Color GridColor
		{
			set
			{
				gridColor= value;
				Refresh();
			}
			get
			{
				return gridColor;
			}
		}

		public Color HeaderColor
		{
			set
			{
				headerColor= value;
				Refresh();
			}
			get
			{
				return headerColor;
			}
		}

		public DateTime StartDate
		{
			set
			{
				// The date is cut to midnight, so the field initializer's one second past midnight
				// never survives a set.
				startDate= value.Date;
				Refresh();
			}
			get
			{
				return startDate;
			}
		}

		public TimePeriod TimeLength
		{
			set
			{
				timeLength= value;
				Refresh();
			}
			get
			{
				return timeLength;
			}
		}

		public string Filter
		{			
			set
			{
				// With no profile, the previous filter and FilteredJobs are kept unchanged.
				if (Common.Profile==null || Common.Profile.EntityList==null )
				{
					return;
				}

				string previous= filter;
				try
				{
					filter= value;

					List<DataRow> results= new List<DataRow>();
					foreach (BaseEntity entry in Common.Profile.EntityList)
					{
						// DataTable.Select with an empty expression returns every row, which is
						// how Initialize fills FilteredJobs with all jobs. An invalid expression
						// throws and is reported below, keeping the previous filter and
						// FilteredJobs.
						var dr= (entry.API.CriusIndustry as System.Data.DataTable).Select( filter );
						results.AddRange( dr );
					}

					List<long> jobs= new List<long>();
					for (int i= 0; i < results.Count; i++)
					{
						jobs.Add( (long)results[ i ][ "jobID" ] );
					}

					FilteredJobs.Clear();
					FilteredJobs.AddRange( jobs );
					Refresh();
				}
				catch (Exception ex)
				{
					filter= previous;
					Core.NotificationLog.RaiseNotifyEvent( this, "Timeline.Filter", Core.NotificationLog.NotificationLevel.Error, ex.Message );
				}
			}
			get
			{
				return filter;
			}
		}

		#endregion
		#region Constructors

		public Timeline()
		{
			InitializeComponent();
		}

		public void Initialize()
		{
			Common.ProfileChangedEvent+= Common_ProfileChangedEvent;
			AutoScrollMinSize= new Size( Width, Height );
			// The timer fires every 60 s and repaints, so the current-time line and overdue
			// shading move forward.
			timer1.Enabled= true;
			StartDate= DateTime.Now;

			//load all of the jobs for the account and display them
			LoadAllJobs();

			//make sure to set the filter to something so we have all of the jobs in the filterteredjobs list
			Filter= "";
		}

		private void Common_ProfileChangedEvent( object sender, EventArgs e )
		{
			Clear();
			LoadAllJobs();
		}

		#endregion
		#region Loading
		//load all of the jobs for the account based on the profile
		private void LoadAllJobs()
		{
			if (Common.Profile==null) return;

			Action action= ()=> 
			{
				SuspendRefresh();
				// Loading finished is raised inside this loop, once for every entity that has
				// industry rows, not once per load.
				foreach (BaseEntity entry in Common.Profile.EntityList)
				{
					//see if it has a crius industry dataset yet first
					if (entry.API.CriusIndustry!=null && entry.API.CriusIndustry.Rows.Count > 0)
					{
						//load all jobs
						foreach (EveAPI.API.EntityDataset.CriusIndustryRow dr in entry.API.CriusIndustry)
						{
							AddJob( dr );
						}

						//finished loading
						RaiseOnLoadingFinished( this, null );
					}
				}
				ResumeRefresh();
			};
			// This is queued onto the UI thread, so it runs after Initialize has already set
			// Filter to an empty string. ResumeRefresh reapplies the filter once the rows exist.
			BeginInvoke( action );
		}

		//pause the refresh during any mass data manipulation so its only done once when it finishes
		public void SuspendRefresh()
		{
			allowRefresh= false;
		}

		public void ResumeRefresh()
		{
			allowRefresh= true;
			// This rebuilds FilteredJobs from the data tables. Jobs missing from that list are
			// never painted, so a bulk load must end here.
			Filter= filter;
			Refresh();
		}

		//call refresh only if allowed to
		public override void Refresh()
		{
			// Calls made while suspended are dropped, not deferred; ResumeRefresh issues the
			// single repaint.
			if (!allowRefresh)
				return;

			// Calls from another thread are marshalled to the UI thread.
			if (InvokeRequired)
				Invoke( (MethodInvoker)Refresh );
			else
				base.Refresh();
		}
		#endregion
		#region Job Changes
		//find the industry row in a profile
		private EveAPI.API.EntityDataset.CriusIndustryRow FindIndustryRow( long JobID )
		{
			try
			{
				foreach (BaseEntity entry in Common.Profile.EntityList)
				{
					// The first match across entities is returned. Null is returned when nothing
					// matches or anything throws, including when there is no profile.
					var dr= entry.API.CriusIndustry.Select( "jobID = " + JobID.ToString() );
					if (dr.Length > 0)
					{
						return (EveAPI.API.EntityDataset.CriusIndustryRow)dr[ 0 ];
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		static public string FindNameOfInstaller( int installerID )
		{
			try
			{
				foreach (BaseEntity entry in Common.Profile.EntityList)
				{
					var dr= entry.API.MemberTracking.Select( "characterID = " + installerID.ToString() );
					if (dr.Length > 0)
					{
						return ((EveAPI.API.EntityDataset.MemberTrackingRow)dr[ 0 ]).name;
					}
				}
				// Returns null when the character is in no member tracking table; the tooltip then
				// shows an empty installer.
				return null;
			}
			catch
			{
				return null;
			}
		}

		//add a single job based on the member profile
		public bool AddJob( int JobID )
		{
			//find the row in the profiles
			EveAPI.API.EntityDataset.CriusIndustryRow dr= FindIndustryRow( JobID );

			//once found add it to the display
			if (dr != null)
				return AddJob( dr );
			else
				return false;
		}

		//add a job with a known row from the database
		public bool AddJob( EveAPI.API.EntityDataset.CriusIndustryRow Job )
		{
			//see if that row already exists
			if (RowItems.ContainsKey( Job.blueprintLocationID ))
			{
				//see if it already has the job
				return RowItems[ Job.blueprintLocationID ].AddJob( Job );
			}
			else
			{
				//if not add a new row to the display
				TimelineRow row= new TimelineRow( this );
				row.AddJob( Job );

				// The row is stored under row.LocationID, while lookups above use
				// Job.blueprintLocationID. The two must agree, or each job at this location
				// creates another row.
				RowItems[ row.LocationID ]= row;
				// A second location with the same name overwrites this name mapping.
				RowNames[ row.Name ]= row.LocationID;

				//update the display
				Refresh();
				return true;
			}
		}

		//remove a job from the timeline, mostly used for when its falls outside of the filter params
		public bool RemoveJob( long JobID )
		{
			//see if any of the rows have the jobs listed
			foreach (var entry in RowItems.Values)
			{
				if (entry.RemoveJob( JobID ))
					return true;
			}
			return false;
		}

		//removes a job and returns the old row idin case it has to be cleaned up up elsewhere
		public bool RemoveJob( EveAPI.API.EntityDataset.CriusIndustryRow Job )
		{
			if (Job != null)
				return RemoveJob( Job.jobID );
			else
				return false;
		}

		//if a timeline row is empty it can be deleted
		public void RemoveRow( string name )
		{
			if (RowNames.ContainsKey( name ))
			{
				long key= RowNames[ name ];
				if (RowItems.ContainsKey( key ))
					if (RowNames.Remove( name ))
						RowItems.Remove( key );
			}
			
			Refresh();
		}

		public void RemoveRow( long locationID )
		{
			if (RowNames.ContainsValue( locationID ))
			{
				if (RowItems.ContainsKey( locationID ))
				{
					if ( RowNames.Remove( RowItems[ locationID ].Name ) )
						RowItems.Remove( locationID );
				}
			}

			Refresh();
		}

		//clear the timeline of jobs
		public void Clear()
		{
			//remove everything from the controls
			RowNames= new Dictionary<string, long>();
			RowItems= new Dictionary<long, TimelineRow>();
			DisplayedJobs= new Dictionary<Rectangle, long>();
			DisplayedRows= new Dictionary<int, TimelineRow>();
			Refresh();
		}

		//clean out all of the data in the timeline so only displayable jobs are saved
		public void Clean()
		{
			//clean the rows up
			TimelineRow[] rows= new TimelineRow[ RowItems.Count ];
			// Rows are copied to an array first because RemoveRow modifies RowItems, which cannot
			// change while being enumerated. Rows are removed only after the loop.
			RowItems.Values.CopyTo( rows, 0 );
			List<long> removeList= new List<long>();
			for (int i= 0; i < rows.Length; i++)
			{
				rows[ i ].Clean();
				if (rows[ i ].Count() == 0)
					removeList.Add( rows[ i ].LocationID );
			}

			foreach (var entry in removeList)
				RemoveRow( entry );
		}
		#endregion
		#region Draw
		private void CalcEndTime()
		{
			switch (timeLength)
			{
				case TimePeriod.Day:
					endDate= StartDate.AddHours( (short)timeLength );
					break;
				case TimePeriod.Week:
					endDate= StartDate.AddDays( (short)timeLength );
					break;
				case TimePeriod.Month:
					// Month is a fixed 30 days, not a calendar month, so the window does not line
					// up with month boundaries.
					endDate= StartDate.AddDays( (short)timeLength );
					break;
				case TimePeriod.Year:
					endDate= StartDate.AddMonths( (short)timeLength );
					break;
				default:
					break;
			}
		}

		//Pixels per second
		private decimal PixlesPerSecond( int length, TimeSpan span )
		{
			double spanseconds= span.TotalSeconds;
			return (decimal)(length / spanseconds);
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			//I Know i should make these variables separate and then make the pens and brushes only when the variables change, but thats too complicated

			//gridlines; the last paint's pen and brushes are released first
			gridPen?.Dispose();
			gridBrush?.Dispose();
			headerBrush?.Dispose();
			gridBrush= new SolidBrush( gridColor );
			gridPen= new Pen( gridBrush, lineThickness );

			//header background
			headerBrush= new SolidBrush( headerColor );

			//text strings
			StringFormat textalign= new StringFormat();
			textalign.Alignment= StringAlignment.Center;
			textalign.LineAlignment= StringAlignment.Center;

			//rectangle storage
			DisplayedJobs= new Dictionary<Rectangle, long>();
			// The hit-test maps are rebuilt on every paint, so they describe only what was last
			// drawn.
			Headers= new Dictionary<Rectangle, int>();

			//calculate the end time of the timeline;
			CalcEndTime();

			//make sure width is an integer value of timeLength 
			totalWidth= Size.Width / (short)timeLength * (short)timeLength;

			//time per pixel
			decimal ppersec= PixlesPerSecond( totalWidth, endDate - StartDate );

			//setup
			Graphics g= e.Graphics;

			//Here we disable the default painting, which will suppress flicker. 
			//The default flicker actually occurs somewhere between paint being called and actually getting to do anything about it.
			SetStyle( ControlStyles.UserPaint, false );

			//figure out what rows to display;
			DisplayedRows= new Dictionary<int, TimelineRow>();
			// Each displayed location is keyed by its first sub-row. A location with 3 jobs in
			// range takes sub-rows 0 to 2, so the next one is keyed 3. PaintObjects adds its own
			// per-job counter to this key.
			int currRow= 0;
			foreach (var entry in RowItems)
			{
				int count= entry.Value.Count( startDate, endDate );
				if (count > 0)
					DisplayedRows[ currRow ]= entry.Value; //this might end up being count + prevjobs + 1 since its possible to start a job before the start time of the timeline but this is good enough at the moment
				// currRow ends as the total sub-row count, which sizes rows below. If rows fit at
				// the minimum height, they stretch to fill the control: Height 234, header 30 and
				// 4 sub-rows give 204 / 4 = 51 px each. With no rows the minimum height is used.
				currRow+= count;
			}

			//resize to fit all of the rows in the window
			if (Height - headerHeight > currRow * minrowHeight && currRow != 0)
				rowHeight= (Height - headerHeight) / currRow;
			else
				rowHeight= minrowHeight;

			//if we totalwidth is somehow greater than the height, leave it, otherwise set totalheight to that of the timeline container
			if (rowHeight * currRow + headerHeight > Height)
				totalHeight= rowHeight * currRow + headerHeight;
			else
				totalHeight= Height;

			//scroll
			Matrix mtx= new Matrix( 1, 0, 0, 1, AutoScrollPosition.X, AutoScrollPosition.Y );
			// This shifts all drawing by the scroll offset, so everything below is drawn in
			// content coordinates.
			e.Graphics.Transform= mtx;

			//Draw outline
			Rectangle outline= new Rectangle( 0, 0, totalWidth, totalHeight );
			g.DrawRectangle( gridPen, outline );
			try
			{
				//Time divisions
				for (int i= 0; i < (short)timeLength; i++)
				{
					//show the labels
					Rectangle timediv= new Rectangle( Size.Width / (short)timeLength * i, 0, Size.Width / (short)timeLength, headerHeight );
					g.DrawRectangle( gridPen, timediv );
					g.FillRectangle( headerBrush, timediv );
					Headers[ timediv ]= i; //store the value so we can reverse search this for the clicking event

					if (timeLength == TimePeriod.Day)
						g.DrawString( i.ToString(), headerFont, Brushes.Black, timediv, textalign );

					if (timeLength == TimePeriod.Week)
						g.DrawString( string.Format( "{0}, {1}", StartDate.AddDays( i ).DayOfWeek, StartDate.AddDays( i ).Day ), headerFont, Brushes.Black, timediv, textalign );

					if (timeLength == TimePeriod.Month)
						g.DrawString( StartDate.AddDays( i ).Day.ToString(), headerFont, Brushes.Black, timediv, textalign );

					if (timeLength == TimePeriod.Year)
						g.DrawString( ((Months)StartDate.AddMonths( i ).Month).ToString(), headerFont, Brushes.Black, timediv, textalign );
				}

				//Grid lines
				if (gridLines)
				{
					//Vertical
					for (int i= 0; i < (short)timeLength; i++)
					{
						g.DrawLine( gridPen, new Point( totalWidth / (short)timeLength * i, 0 ), new Point( totalWidth / (short)timeLength * i, totalHeight ) );

						//shade
						Rectangle shade= new Rectangle( totalWidth / (short)timeLength * i, headerHeight + 1, totalWidth / (short)timeLength, totalHeight - (headerHeight + 1) );
						g.DrawRectangle( gridPen, shade );
						if (i % 2 == 0)
							g.FillRectangle( Brushes.LightGray, shade );
						else
							g.FillRectangle( Brushes.DarkGray, shade );
					}

					//Horizontal
					g.DrawLine( gridPen, new Point( 0, headerHeight ), new Point( totalWidth, headerHeight ) );
					foreach (var entry in DisplayedRows)
					{
						g.DrawLine( gridPen, new Point( 0, (entry.Key + 1) * rowHeight + headerHeight ), new Point( totalWidth, (entry.Key + 1) * rowHeight + headerHeight ) );
					}
				}
				//Draw the schedule
				PaintObjects( g, ppersec );

				//Draw the current time line
				if (DateTime.Now.ToUniversalTime() > startDate && DateTime.Now.ToUniversalTime() < endDate)
				{
					Pen CurrentTime= new Pen( Color.Crimson, -1 );
					int position= (int)((((decimal)((DateTime.Now.ToUniversalTime() - startDate)).TotalSeconds)) * ppersec);
					g.DrawLine( CurrentTime, position, 0, position, totalHeight );
					CurrentTime.Dispose();
				}
			}
			catch (Exception ex)
			{
				Core.NotificationLog.RaiseNotifyEvent( this, "Timeline.OnPaint", Core.NotificationLog.NotificationLevel.Error, ex.Message + ex.StackTrace );
			}

			//Set it back to Default
			SetStyle( ControlStyles.UserPaint, true );
			base.OnPaint( e );

			// Content size is set after drawing, so the scroll bars follow the width and height
			// just computed.
			AutoScrollMinSize= new Size( totalWidth, totalHeight );
		}

		//paint the jobs
		private void PaintObjects( Graphics g, decimal pxpersec )
		{
			//for each row
			foreach (var Row in DisplayedRows)
			{
				//for each job
				int count= 0;
				foreach (var kvp in Row.Value.Jobs)
				{
					bool needTimeAdjust= false; //resets per job. stores whether a job was even displayed or not so skip row addition if not

					//make sure its not filtered out
					long JobID= kvp.Key;
					if (!FilteredJobs.Contains( JobID ))
						continue;

					//get the job times
					DateTime JobStart;
					TimeSpan JobDuration;
					if (!Row.Value.GetJobTimes( JobID, out JobStart, out JobDuration ))
						continue;

					//only paint if its inside the timeframe
					if (JobStart > StartDate && JobStart < endDate)
					{
						needTimeAdjust= true;
						// Width is cut to a whole multiple of the column count, so each column is
						// whole pixels. With width 406 in Day view, totalWidth is 406 / 24 * 24 =
						// 384. The scale is then 384 / 86400 s, about 0.0044 px per second, so a
						// job starting 6 hours in sits at 96 px.
						int position= (int)(((decimal)((JobStart - startDate)).TotalSeconds) * pxpersec);
						// This bar starts inside the window but ends after it, so it runs to the
						// right edge.
						int duration= totalWidth - position;

						//if the end of the job not outside the date, adjust the duration to display the length of the job
						if (JobStart + JobDuration > StartDate && JobStart + JobDuration < endDate)
						{
							duration= (int)(((decimal)JobDuration.TotalSeconds) * pxpersec);
							// A minimum of 2 px keeps short jobs visible and clickable. A one-hour
							// job in Year view would otherwise round to 0.
							if (duration < 2)
								duration= 2;
						}

						//draw the job
						Rectangle jobrec= new Rectangle( position, rowHeight * (Row.Key + count) + headerHeight + 1, duration, rowHeight - 1 );
						DrawRectangle( g, jobrec, JobID );

						// Rectangles are stored in unscrolled content coordinates, the same space
						// GetJobAt and GetSelectedJobs test against.
						DisplayedJobs[ jobrec ]= JobID;
					}
					//if it occurs in the timeframe after it starts first
					else if (JobStart + JobDuration > startDate && JobStart + JobDuration < endDate)
					{
						needTimeAdjust= true;
						// This job started before the window and ends inside it. The bar starts at
						// the left edge and covers only the time after startDate.
						int duration= (int)(((decimal)((JobStart + JobDuration - startDate)).TotalSeconds) * pxpersec);
						if (duration < 2)
							duration= 2;

						//draw the job
						Rectangle jobrec= new Rectangle( 0, rowHeight * (Row.Key + count) + headerHeight + 1, duration, rowHeight - 1 );
						DrawRectangle( g, jobrec, JobID );

						DisplayedJobs[ jobrec ]= JobID;
					}
					//or starts and ends outside the boundaries
					else if (JobStart < startDate && JobStart + JobDuration > endDate)
					{
						// This job covers the whole window. Size.Width / n * n equals totalWidth.
						needTimeAdjust= true;
						//draw the job
						Rectangle jobrec= new Rectangle( 0, rowHeight * (Row.Key + count) + headerHeight + 1, Size.Width / (short)timeLength * (short)timeLength, rowHeight - 1 );
						DrawRectangle( g, jobrec, JobID );

						DisplayedJobs[ jobrec ]= JobID;
					}
					//or its start time is passed the calculated end time because the jobs are sorted already
					else if (JobStart > endDate)
						continue;

					//dont increment to the next row if the job never showed up
					if (needTimeAdjust)
						count++;
				}
			}

			DrawSelection( g );
		}

		//draw a rectangle somewhere on the timeline
		private void DrawRectangle( Graphics g, Rectangle rec, long JobID )
		{
			//try to find the job for the properties we need
			EveAPI.API.EntityDataset.CriusIndustryRow dr= FindIndustryRow( JobID );

			//if it doesnt find a patterned row something went wrong so skip the painting
			if (dr==null)
				return;
			
			Core.Database.EveDatabaseDataSet.invTypesRow bp= Core.CoreClass.EveDataset.invTypes.FindBytypeID( dr.blueprintTypeID );

			Pen blackPen= new Pen( gridBrush, lineThickness );
			Brush CellColor;
			Color StatusColor= Color.Black;
			Color TextColor= Color.Black;

			switch (dr.activityID)
			{
				case ScienceIndustry.ACTIVITYID_MANUFACTURE:
					StatusColor= Color.Red;
					break;
				case ScienceIndustry.ACTIVITYID_RESEARCH_TIME:
					StatusColor= Color.Green;
					break;
				case ScienceIndustry.ACTIVITYID_RESEARCH_MATERIAL:
					StatusColor= Color.Blue;
					TextColor= Color.White;
					break;
				case ScienceIndustry.ACTIVITYID_COPY:
					StatusColor= Color.Gold;
					break;
				case 6:
					StatusColor= Color.Purple;
					break;
				case ScienceIndustry.ACTIVITYID_INVENTION:
					StatusColor= Color.Silver;
					break;
				default:
					break;
			}

			// Completed jobs are drawn faint (alpha 60), unfinished jobs past their end time are
			// half-transparent (alpha 150), and running jobs stay opaque.
			if (dr.completedCharacterID != 0) //this is a finished job 
				StatusColor= Color.FromArgb( 60, StatusColor );
			else if (dr.completedCharacterID == 0 && dr.endDate < DateTime.Now.ToUniversalTime()) //this is a uncompleted but past the end time job
				StatusColor= Color.FromArgb( 150, StatusColor );

			if (dr.activityID == ScienceIndustry.ACTIVITYID_INVENTION && dr.completedCharacterID != 0) //this is a finished invention job
			{
				if (dr.successfulRuns == dr.runs) //whether the job was 100% successful or not
					CellColor= new System.Drawing.Drawing2D.HatchBrush( System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.Green, StatusColor );
				else
					CellColor= new System.Drawing.Drawing2D.HatchBrush( System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.Red, StatusColor );
			}
			else //all other jobs will simply draw their status color
				CellColor= new SolidBrush( StatusColor );

			//string types to display the name of the item if we know it, otherwise just the ID
			StringFormat textalign= new StringFormat();
			textalign.Alignment= StringAlignment.Center;
			textalign.LineAlignment= StringAlignment.Center;

			string ItemPrintString;
			if (bp != null)
				ItemPrintString= string.Format( "{0}: Runs - {1}", bp.typeName, dr.runs );
			else
				ItemPrintString= string.Format( "{0}: Runs - {1}", dr.blueprintTypeID, dr.runs );

			//actually draw the stuff we stored the info about
			g.DrawRectangle( blackPen, rec );
			g.FillRectangle( CellColor, rec );
			using (Brush textBrush= new SolidBrush( TextColor ))
				g.DrawString( ItemPrintString, jobFont, textBrush, rec, textalign );

			//needs disposal since its only temporary
			blackPen.Dispose();
			CellColor.Dispose();
		}


		private void DrawSelection(Graphics g)
		{
			if (multiselect)
			{
				g.DrawRectangle( gridPen, Selection );
				using (Brush selectionBrush= new SolidBrush( Color.FromArgb( 60, Color.Black ) ))
					g.FillRectangle( selectionBrush, Selection );
			}
		}
		#endregion
		#region Data
		public long GetJobAt( int x, int y )
		{
			if (y - AutoScrollPosition.Y < headerHeight)
				return -1;

			foreach (var entry in DisplayedJobs)
			{
				Rectangle Job= entry.Key;
				// Mouse coordinates are client coordinates. Subtracting the negative scroll offset
				// maps them into the space the rectangles were stored in.
				if (Job.Contains( x - AutoScrollPosition.X, y - AutoScrollPosition.Y ))
					return entry.Value;
			}
			return -1;
		}

		public List<long> GetSelectedJobs()
		{
			List<long> results= new List<long>();
			foreach (var entry in DisplayedJobs)
			{
				//is it within the selection box
				if (m_selection.IntersectsWith( entry.Key ))
					results.Add( entry.Value );
			}

			return results;
		}

		public int GetHeaderAt( int x, int y )
		{
			// Day headers never report a click, because ZoomIn leaves Day unchanged.
			if (y - AutoScrollPosition.Y > headerHeight || timeLength == TimePeriod.Day)
				return -1;

			foreach (var entry in Headers)
			{
				Rectangle JobRegion= entry.Key;
				if (JobRegion.Contains( x - AutoScrollPosition.X, y - AutoScrollPosition.Y ))
					return entry.Value;
			}
			return -1;
		}

		private void Timeline_Scroll( object sender, ScrollEventArgs e )
		{
			Refresh();
		}

		private void Timeline_MouseMove( object sender, MouseEventArgs e )
		{
			if (drag && Multiselect)
			{
				Rectangle selbox= new Rectangle();
				// The box is normalised so width and height are never negative, whatever the drag
				// direction. When e.X equals the origin's X, the box stays empty.
				if (e.X > porigin.X)
				{
					if (e.Y > porigin.Y)
						selbox= new Rectangle( porigin.X, porigin.Y, e.X - porigin.X, e.Y - porigin.Y );
					else
						selbox= new Rectangle( porigin.X, e.Y, e.X - porigin.X, porigin.Y - e.Y );
				}
				else if (e.X < porigin.X)
				{
					if (e.Y > porigin.Y)
						selbox= new Rectangle( e.X, porigin.Y, porigin.X - e.X, e.Y - porigin.Y );
					else
						selbox= new Rectangle( e.X, e.Y, porigin.X - e.X, porigin.Y - e.Y );
				}

				Selection= selbox;
				return;
			}
			else
			{
				//this is supposed to edit the tooltip per job
				long currentJob= GetJobAt( e.X, e.Y );
				// m_selectedJob holds the hovered job, so the tooltip text is rebuilt only when a
				// different job is hovered. Leaving all jobs resets it to -1, so coming back to
				// the same job rebuilds it.
				if (currentJob != -1)
				{
					//forget about it if its the same job as the last one being displayed
					if (currentJob == m_selectedJob)
						return;
					else
						m_selectedJob= currentJob;

					var dr= FindIndustryRow( currentJob );
					if (dr==null)
						return;

					string typeString= dr.blueprintTypeID.ToString();
					Core.Database.EveDatabaseDataSet.invTypesRow bp= Core.CoreClass.EveDataset.invTypes.FindBytypeID( dr.blueprintTypeID );
					if (bp != null)
						typeString= bp.typeName;

					//this generates a huge string of what the job is $4.00 says its good code
					StringBuilder str= new StringBuilder();
					str.AppendLine( string.Format("{0}, Runs = {1}", typeString, dr.runs ) );

					switch (dr.activityID)
					{
						case ScienceIndustry.ACTIVITYID_MANUFACTURE:
							str.AppendLine( "Production" );
							break;
						case ScienceIndustry.ACTIVITYID_RESEARCH_TIME:
							str.AppendLine( "Production Efficency" );
							break;
						case ScienceIndustry.ACTIVITYID_RESEARCH_MATERIAL:
							str.AppendLine( "Material Efficiency" );
							break;
						case ScienceIndustry.ACTIVITYID_COPY:
							str.AppendLine( "Copy" );
							break;
						case ScienceIndustry.ACTIVITYID_INVENTION:
							str.AppendLine( "Invention" );
							break;
					}

					str.AppendLine( string.Format( "Started: {0}, Ends: {1}", dr.startDate, dr.endDate ) );

					string status=  EveAPI.CriusScienceIndustryClass.GetJobStatus( dr );
					str.AppendLine( "Status: " + status );

					string name= FindNameOfInstaller( dr.installerID );
					str.AppendLine( "Installer: " + name );

					str.Append( string.Format( "itemID:{0} jobID:{1}", dr.blueprintID, dr.jobID ) );

					toolTip1.SetToolTip( this, str.ToString() );
				}
				else
				{
					//keep track so we can updat tooltip if we need to later
					if (m_selectedJob != currentJob)
						m_selectedJob= currentJob;

					//get rid of the tooltip if its not on a given job to display by itself
					toolTip1.Hide( this );
				}
			}
		}

		#endregion
		
		#region Classes
		//Key enums
		public enum TimePeriod
		{
			/// <summary>
			/// Each value is also the number of header columns and the number of units added to
			/// StartDate: 24 hours, 7 days, 30 days or 12 months. Changing a value changes both the
			/// window length and the column count.
			/// </summary>
			Day = 24,
			Week = 7,
			Month = 30,
			Year = 12
		}

		private enum Months
		{
			January = 1,
			Febuary = 2,
			March = 3,
			April = 4,
			May = 5,
			June = 6,
			July = 7,
			August = 8,
			September = 9,
			October = 10,
			November = 11,
			December = 12
		}
		#endregion

		private void timer1_Tick( object sender, EventArgs e )
		{
			Refresh();
		}

		#region Mouse Events

		//we actually use this instead and its on the double click event
		void Timeline_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			//first see if its a header
			long hid= GetHeaderAt( e.X, e.Y );
			// A header hit takes priority and stops the job lookup.
			if (hid != -1)
			{
				// Click events are raised with a null sender.
				RaiseHeaderClickedEvent( null, hid );
				return;
			}

			//otherwise try for a job
			long jid= GetJobAt( e.X, e.Y );
			if (jid != -1)
				RaiseJobClickedEvent( null, jid );
		}

		private void Timeline_MouseDown( object sender, MouseEventArgs e )
		{
			drag= true;
			porigin= new Point( e.X, e.Y );
		}

		private void Timeline_MouseUp( object sender, MouseEventArgs e )
		{
			drag= false;
			var selection= GetSelectedJobs();
			// One job inside the drag box is reported as a click. With none, the job under the
			// cursor is reported; with several, nothing is raised. The selection is then cleared.
			if (selection.Count == 1)
				RaiseJobClickedEvent( null, selection[ 0 ] );
			else if (selection.Count == 0)
			{
				long jid= GetJobAt( e.X, e.Y );
				if (jid != -1)
					RaiseJobClickedEvent( null, jid );
			}
			Selection= new Rectangle();
		}
		#endregion

		#region Public Methods

		//changed row event
		public void RaiseOnRowChanged( object sender, EventArgs e )
		{
			OnRowChanged?.Invoke( sender, e );
		}

		//when the timeline is done loading
		public void RaiseOnLoadingFinished( object sender, EventArgs e )
		{
			OnLoadingFinished?.Invoke( sender, e );
		}

		//sometimes it doesnt clean up the length properly so its notnecessary but it needs to happen
		public void TimeSpanNext()
		{
			switch (timeLength)
			{
				case TimePeriod.Day:
					// Each step moves by one full window in the current view.
					StartDate= StartDate.AddHours( (short)timeLength );
					break;
				case TimePeriod.Week:
					StartDate= StartDate.AddDays( (short)timeLength );
					break;
				case TimePeriod.Month:
					StartDate= StartDate.AddDays( (short)timeLength );
					break;
				case TimePeriod.Year:
					StartDate= StartDate.AddMonths( (int)timeLength );
					break;
				default:
					break;
			}
			Refresh();
		}

		public void TimeSpanPrev()
		{
			switch (timeLength)
			{
				case TimePeriod.Day:
					StartDate= StartDate.AddHours( -(short)timeLength );
					break;
				case TimePeriod.Week:
					StartDate= StartDate.AddDays( -(short)timeLength );
					break;
				case TimePeriod.Month:
					StartDate= StartDate.AddDays( -(short)timeLength );
					break;
				case TimePeriod.Year:
					StartDate= StartDate.AddMonths( -(int)timeLength );
					break;
				default:
					break;
			}
			Refresh();
		}

		public void ZoomOut()
		{
			//make the timelength higher
			switch (timeLength)
			{
				case TimePeriod.Day:
					TimeLength= TimePeriod.Week;
					break;
				case TimePeriod.Week:
					TimeLength= TimePeriod.Month;
					break;
				case TimePeriod.Month:
					TimeLength= TimePeriod.Year;
					break;
				default:
					break;
			}
			Refresh();
		}

		public void ZoomIn()
		{
			//make the timelength smaller
			switch (timeLength)
			{
				case TimePeriod.Week:
					TimeLength= TimePeriod.Day;
					break;
				case TimePeriod.Month:
					TimeLength= TimePeriod.Week;
					break;
				case TimePeriod.Year:
					TimeLength= TimePeriod.Month;
					break;
				default:
					break;
			}
			Refresh();
		}

		public void ZoomIn( long headerID )
		{
			if (headerID != -1)
			{
				// The header index is the column offset, in months for Year view and in days for
				// Week and Month view. Clicking column 10 in Month view moves the start 10 days on
				// and switches to Week.
				if (TimeLength == TimePeriod.Year)
					StartDate= StartDate.AddMonths( (int)headerID );
				else
					StartDate= StartDate.AddDays( headerID );
			}

			ZoomIn();
		}
		#endregion

	}
}
