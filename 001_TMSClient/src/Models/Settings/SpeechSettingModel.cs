/*
 * Serializable settings for spoken prompts: a voice name, a rate clamped to -10..10, three groups
 * of message texts for check-in, check-out and forwarding, and one exception text. Each group and
 * each message is filled on first read. A null group is replaced by a new instance, and a null or
 * blank message is replaced by the text Language.Get returns for its fixed key. The looked-up text
 * is then cached in the field, so later reads skip Language.Get and a serialized copy stores the
 * resolved text. Anything a user sets is kept as long as it is not blank.
 */
using System;
using TMS.Client.Utils;

namespace TMS.Client.Models.Settings
{
    [Serializable]
    public class SpeechSettingModel
    {
        /// <summary>
        /// Voice has no default and reads null until set.
        /// </summary>
        public string Voice { get; set; }

        /// <summary>
        /// 0 is the starting rate, the midpoint of the -10..10 range the setter enforces.
        /// </summary>
        int _speed = 0;
        public int Speed
        {
            get { return _speed; }
            // Out-of-range input is clamped rather than rejected: setting 15 stores 10, setting
            // -12 stores -10, and 7 is stored as 7.
            set
            {
                if (value < -10)
                {
                    value = -10;
                }
                else if (value > 10)
                {
                    value = 10;
                }
                _speed = value;
            }
        }

        CheckIn _checkIn;

        public CheckIn CheckIn
        {
            get
            {
                // Creating the group on first read means CheckIn never returns null. Even if a
                // caller assigns null, the next read replaces it with a fresh instance with
                // default texts.
                if (_checkIn == null)
                {
                    _checkIn = new CheckIn();
                }
                return _checkIn;
            }
            set { _checkIn = value; }
        }

        CheckOut _checkOut;

        public CheckOut CheckOut
        {
            get
            {
                // Assigning null to CheckOut discards any custom texts; the next read builds a new
                // CheckOut whose messages fall back to their lookups.
                if (_checkOut == null)
                {
                    _checkOut = new CheckOut();
                }
                return _checkOut;
            }
            set { _checkOut = value; }
        }

        Forward _forward;

        public Forward Forward
        {
            get
            {
                // The Forward group follows the same rule, so callers can read Forward.Bag without
                // a null check.
                if (_forward == null)
                {
                    _forward = new Forward();
                }
                return _forward;
            }
            set { _forward = value; }
        }

        private string _exception;
        public string Exception
        {
            get
            {
                // Unlike the message properties in the groups, Exception only checks for null. An
                // empty or whitespace string that is set stays as is instead of falling back to
                // the looked-up text.
                if (_exception == null)
                {
                    // Because the result is stored, later reads return the same text even if
                    // Language.Get would now return something else.
                    _exception = Language.Get("Lang.Speech.Exception");
                }
                return _exception;
            }
            set { _exception = value; }
        }
    }

    /// <summary>
    /// Check-in prompt texts. Each of its nine properties returns the stored text unless that text
    /// is null, empty or whitespace; in that case it stores and returns the text for its own
    /// Lang.Speech.CheckIn key.
    /// </summary>
    [Serializable]
    public class CheckIn
    {
        private string _orderRequired;
        public string OrderRequired
        {
            get
            {
                // A blank string such as "  " counts as unset here, so a blank message cannot be
                // kept; it is overwritten with the looked-up text on the next read.
                if (string.IsNullOrWhiteSpace(_orderRequired))
                {
                    _orderRequired = Language.Get("Lang.Speech.CheckIn.OrderRequired");
                }
                return _orderRequired;
            }
            set
            {
                // The setter does no fallback itself; the replacement happens lazily in the
                // getter.
                _orderRequired = value;
            }
        }

        private string _orderProcessed;
        public string OrderProcessed
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderProcessed))
                {
                    _orderProcessed = Language.Get("Lang.Speech.CheckIn.OrderProcessed");
                }
                return _orderProcessed;
            }
            set
            {
                _orderProcessed = value;
            }
        }

        private string _multiplePiecesWarn;
        public string MultiplePiecesWarn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_multiplePiecesWarn))
                {
                    _multiplePiecesWarn = Language.Get("Lang.Speech.CheckIn.MultiplePiecesWarn");
                }
                return _multiplePiecesWarn;
            }
            set
            {
                _multiplePiecesWarn = value;
            }
        }

        private string _inputSuccess;
        public string InputSuccess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Language.Get("Lang.Speech.CheckIn.InputSuccess");
                }
                return _inputSuccess;
            }
            set
            {
                _inputSuccess = value;
            }
        }

        private string _weightRequired;
        public string WeightRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_weightRequired))
                {
                    _weightRequired = Language.Get("Lang.Speech.CheckIn.WeightRequired");
                }
                return _weightRequired;
            }
            set
            {
                _weightRequired = value;
            }
        }

        private string _sizeRequired;
        public string SizeRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_sizeRequired))
                {
                    _sizeRequired = Language.Get("Lang.Speech.CheckIn.SizeRequired");
                }
                return _sizeRequired;
            }
            set
            {
                _sizeRequired = value;
            }
        }

        /// <summary>
        /// SizeRequiredWarn has its own key, separate from SizeRequired, so each can be customised
        /// independently.
        /// </summary>
        private string _sizeRequiredWarn;
        public string SizeRequiredWarn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_sizeRequiredWarn))
                {
                    _sizeRequiredWarn = Language.Get("Lang.Speech.CheckIn.SizeRequiredWarn");
                }
                return _sizeRequiredWarn;
            }
            set
            {
                _sizeRequiredWarn = value;
            }
        }

        private string _passRequired;
        public string PassRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_passRequired))
                {
                    _passRequired = Language.Get("Lang.Speech.CheckIn.PassRequired");
                }
                return _passRequired;
            }
            set
            {
                _passRequired = value;
            }
        }

        private string _weightDeviation;

        public string WeightDeviation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_weightDeviation))
                {
                    _weightDeviation = Language.Get("Lang.Speech.CheckIn.WeightDeviation");
                }
                return _weightDeviation;
            }
            set { _weightDeviation = value; }
        }

    }

    /// <summary>
    /// Check-out prompt texts with the same blank-to-lookup rule, using Lang.Speech.CheckOut keys.
    /// These keys share suffixes such as OrderRequired and PassRequired with CheckIn but use a
    /// different prefix, so the two groups resolve separately.
    /// </summary>
    [Serializable]
    public class CheckOut
    {
        private string _orderRequired;
        public string OrderRequired
        {
            get
            {
                // If Language.Get itself yields null or blank text, this check stays true and the
                // lookup repeats on every read.
                if (string.IsNullOrWhiteSpace(_orderRequired))
                {
                    _orderRequired = Language.Get("Lang.Speech.CheckOut.OrderRequired");
                }
                return _orderRequired;
            }
            set
            {
                _orderRequired = value;
            }
        }

        private string _orderProcessed;
        public string OrderProcessed
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderProcessed))
                {
                    _orderProcessed = Language.Get("Lang.Speech.CheckOut.OrderProcessed");
                }
                return _orderProcessed;
            }
            set
            {
                _orderProcessed = value;
            }
        }

        /// <summary>
        /// OrderRepeated, ServiceReject and MoneyRequired have no counterpart in CheckIn.
        /// </summary>
        private string _orderRepeated;
        public string OrderRepeated
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderRepeated))
                {
                    _orderRepeated = Language.Get("Lang.Speech.CheckOut.OrderRepeated");
                }
                return _orderRepeated;
            }
            set
            {
                _orderRepeated = value;
            }
        }

        private string _multiplePiecesWarn;
        public string MultiplePiecesWarn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_multiplePiecesWarn))
                {
                    _multiplePiecesWarn = Language.Get("Lang.Speech.CheckOut.MultiplePiecesWarn");
                }
                return _multiplePiecesWarn;
            }
            set
            {
                _multiplePiecesWarn = value;
            }
        }

        private string _inputSuccess;
        public string InputSuccess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Language.Get("Lang.Speech.CheckOut.InputSuccess");
                }
                return _inputSuccess;
            }
            set
            {
                _inputSuccess = value;
            }
        }

        private string _serviceReject;
        public string ServiceReject
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_serviceReject))
                {
                    _serviceReject = Language.Get("Lang.Speech.CheckOut.ServiceReject");
                }
                return _serviceReject;
            }
            set
            {
                _serviceReject = value;
            }
        }

        private string _moneyRequired;
        public string MoneyRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_moneyRequired))
                {
                    _moneyRequired = Language.Get("Lang.Speech.CheckOut.MoneyRequired");
                }
                return _moneyRequired;
            }
            set
            {
                _moneyRequired = value;
            }
        }

        private string _passRequired;
        public string PassRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_passRequired))
                {
                    _passRequired = Language.Get("Lang.Speech.CheckOut.PassRequired");
                }
                return _passRequired;
            }
            set
            {
                _passRequired = value;
            }
        }
    }

    /// <summary>
    /// Forwarding prompt texts, InputSuccess and Bag, with the same blank-to-lookup fallback under
    /// Lang.Speech.Forward keys.
    /// </summary>
    [Serializable]
    public class Forward
    {
        private string _inputSuccess;
        public string InputSuccess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Language.Get("Lang.Speech.Forward.InputSuccess");
                }
                return _inputSuccess;
            }
            set
            {
                _inputSuccess = value;
            }
        }

        private string _bag;
        public string Bag
        {
            get
            {
                // Setting Bag to an empty string has the same effect as never setting it: the next
                // read returns the Lang.Speech.Forward.Bag lookup.
                if (string.IsNullOrWhiteSpace(_bag))
                {
                    _bag = Language.Get("Lang.Speech.Forward.Bag");
                }
                return _bag;
            }
            set
            {
                _bag = value;
            }
        }

    }
}
