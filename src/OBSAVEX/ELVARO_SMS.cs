/*
 * Holds SMS gateway settings and SIM card records. Sim is a plain record per card: slot number,
 * status text, phone number, signal value, last send time and retry count, all set in its
 * constructor and changeable afterwards. ELVARO_Business keeps a list of such cards plus timing
 * and sound settings. Its interval properties take seconds and keep milliseconds, while
 * FlashMessage does the reverse.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.IO.Ports;
using System.Media;

namespace OBSAVEX
{
    #region class Sim
    /// <summary>
    /// Mobile Phone Class
    /// </summary>
    public class Sim
    {
        private int _Signal, _SimNo;
        private string _Status, _PhoneNo;
        private DateTime _SentTime;
        /// <summary>
        /// A byte, so the retry count runs from 0 to 255.
        /// </summary>
        private byte _SendRetry;

        public int SimNo
        {
            get { return _SimNo; }
            set { _SimNo = value; }
        }

        public DateTime LastSentTime
        {
            get { return _SentTime; }
            set { _SentTime = value; }
        }

        public int Signal
        {
            get { return _Signal; }
            set { _Signal = value; }
        }

        public byte SendRetry
        {
            get { return _SendRetry; }
            set { _SendRetry = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string PhoneNo
        {
            get { return _PhoneNo; }
            set { _PhoneNo = value; }
        }
              
      
        /// <summary>
        /// Copies each argument into its field without checks, so null status or phone text is
        /// stored as given.
        /// </summary>
        public Sim(int pSimNo,string pStatus,string pPhoneNo,int pSignal,DateTime pLastSentTime,byte pSendRetry)
        {
            _SimNo = pSimNo;
            _Status = pStatus;
            _PhoneNo = pPhoneNo;
            _Signal = pSignal;
            _SentTime = pLastSentTime;
            _SendRetry = pSendRetry;
        }
    }
    #endregion

    /// <summary>
    /// Primary SMS Class
    /// </summary>
    public class ELVARO_Business
    {
        #region Private Variables

        private StringBuilder sbCommand;
        private Int32 _SimCount;
        /// <summary>
        /// Untyped list; callers store and cast elements themselves, and nothing here checks that
        /// they are Sim objects.
        /// </summary>
        private ArrayList _SimCollection;
        private Int32 comIndex = 0;
        private SoundPlayer _playerSend = new SoundPlayer();
        private SoundPlayer _playerReceived = new SoundPlayer();

        Int32 _flashMessage, _StatusInteval, _RetryDelay;
        Int32 _ReadInteval, _SendInteval, _Retry, _allport = 0;
        //Beep Varaibales
        Int32 _SoundDuration, _SoundPitch;
        private String _NetStatus;

        #endregion Private Variables

        #region Internal Variables
        #endregion Internal Variables

        #region Properties
        public Int32 SimCount
        {
            get { return _SimCount; }

            set { _SimCount = value; }
        }

        public ArrayList SimCollection
        {
            get
            {
                // Creates the list on first read, so the getter never returns null; assigning null
                // through the setter only clears it until the next read.
                if (this._SimCollection == null)
                    this._SimCollection = new ArrayList();

                return _SimCollection;
            }
            set { _SimCollection = value; }
        }
      
      
        internal Int32 allport
        {
            get { return _allport; }
            set { _allport = value; }
        }

        public String NetStatus
        {
            get { return _NetStatus; }
            set { _NetStatus = value; }
        }
      
        /// <summary>
        /// Get or set Flash Message
        /// </summary>
        public Int32 FlashMessage
        {
            get { return _flashMessage; }
            // Integer division by 1000, so setting 3000 reads back as 3 and anything under 1000 as
            // 0.
            set { _flashMessage = (value / 1000); }
        }
      
        /// <summary>
        /// Used to identify Sim status in this Interval (Seconds)
        /// </summary>
        public Int32 StatusInteval
        {
            get { return _StatusInteval; }
            // Setters take seconds and keep milliseconds: setting 5 makes the getter return 5000,
            // and values above 2,147,483 seconds overflow the Int32 product.
            set { _StatusInteval = (value * 1000); }
        }
      
        /// <summary>
        /// if there is any send retry then wait to retry after this duration (Seconds)
        /// </summary>
        public Int32 RetryDelay
        {
            get { return _RetryDelay; }
            // Kept in milliseconds, as StatusInteval is.
            set { _RetryDelay = (value * 1000); }
        }
             
        /// <summary>
        /// Get or Set DateTime Interval to read message from SIM1 (Seconds)
        /// </summary>
        public Int32 ReadInterval
        {
            get { return _ReadInteval; }
            // Kept in milliseconds; the getter returns the value set times 1000.
            set { _ReadInteval = (value * 1000); }
        }
      
        /// <summary>
        /// Get or Set DateTime Interval to send message to SIM1 (Seconds)
        /// </summary>
        public Int32 SendInterval
        {
            get { return _SendInteval; }
            // Kept in milliseconds; the getter returns the value set times 1000.
            set { _SendInteval = (value * 1000); }
        }
      
        /// <summary>
        /// Get or Set how many times to be retry if sending failed
        /// </summary>
        public Int32 Retry
        {
            get { return _Retry; }
            // Plain count with no scaling, unlike the interval properties.
            set { _Retry = value; }
        }
      
      
        /// <summary>
        /// Get or Set sound beep pitch
        /// </summary>
        public Int32 SoundPitch
        {
            get { return _SoundPitch; }
            set { _SoundPitch = value; }
        }

        /// <summary>
        /// Get or Set sound beep duration
        /// </summary>
        public Int32 SoundDuration
        {
            get { return _SoundDuration; }
            set { _SoundDuration = value; }
        }
        #endregion Properties

        #region Constructor
        public ELVARO_Business()
        {
            // Every other setting stays at zero or null until its property is set.
            comIndex = 0;
        }

        public ELVARO_Business(Int32 FlashDuration)
        {
            comIndex = 0;
        }

        #endregion Constructor

        #region CommPort Status
        private void GetSignal()
        {

        }
        #endregion SimStatus

        #region Sim Detect Function


        private bool _IsSimReading { get; set; }

        public void DetectSims()
        {
           
        }

        #endregion SimDetect Function

        #region SendMessage
        #endregion SendMessage

        #region ReadMessage
        #endregion ReadMessage

        #region InHandlers
        #endregion InHandlers

    }
}
