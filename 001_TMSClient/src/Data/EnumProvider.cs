/*
 * Supplies the option lists for coded fields. Each list is made of value–label pairs whose labels
 * come from Language.Get lookups by resource key. Every property getter builds a fresh list from a
 * fixed set of entries on each read, so callers may sort or edit what they get without affecting
 * other callers, and labels are looked up again each time. The only shared state is Optional. When
 * it is true at the moment a getter runs, an extra entry labelled by the Lang.None key goes at the
 * front and every other entry moves down one index. Set Optional before reading a list, because
 * changing it later does not alter lists already returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.Data
{
    /// <summary>
    /// Apart from the Optional flag, an instance holds no data; the lists are rebuilt on demand.
    /// All lists read through one instance share that flag, so a form that wants a None entry on
    /// one list but not another needs two instances or must toggle the flag between reads.
    /// </summary>
    public class EnumProvider
    {
        /// <summary>
        /// 包含“无”选项
        /// </summary>
        public bool Optional { get; set; }

        /// <summary>
        /// 核算类型
        /// </summary>
        public List<StringEntry> ApportionType
        {
            // Yields string-valued entries in the order written here, which is the order a bound
            // control shows them. Value is the code a caller stores; Name is only the translated
            // label.
            get
            {
                // ToList copies the array into a new List, which the Insert below needs because an
                // array cannot grow to take the extra None entry.
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // Each key is the fixed prefix plus the Value itself. For example, Value
                        // pieces looks up Lang.Enum.Apportion.pieces, so renaming a Value means
                        // renaming its resource key as well.
                        Value = "order",
                        Name = Language.Get("Lang.Enum.Apportion.order")
                    },
                    new StringEntry
                    {
                        Value = "pieces",
                        Name = Language.Get("Lang.Enum.Apportion.pieces")
                    },
                    new StringEntry
                    {
                        Value = "weight",
                        Name = Language.Get("Lang.Enum.Apportion.weight")
                    },
                    new StringEntry
                    {
                        Value = "amount",
                        Name = Language.Get("Lang.Enum.Apportion.amount")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // With Optional true this returns five entries, with None at index 0 and order at
                // index 1. With Optional false it returns four, and order sits at index 0.
                return e;
            }
        }

        /// <summary>
        /// 客户类型
        /// </summary>
        public List<IntEntry> OrganizationType
        {
            // Built the same way as the list above but with int values. The values run 1 to 3 and
            // none uses 0, so a stored 0 has no matching label in this list.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key is the prefix plus the number, so Value 2 looks up
                        // Lang.Enum.OrganizationType.2.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.OrganizationType.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.OrganizationType.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.OrganizationType.3")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four when Optional puts None first.
                return e;
            }
        }

        /// <summary>
        /// 状态-默认
        /// </summary>
        public List<IntEntry> Status
        {
            // Two entries, 0 and 1, labelled from the Lang.Status.Default keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Value 0 is a real choice here. Code that needs to spot the None entry
                        // should check its position or Name rather than Value, unless the entry
                        // type's default Value is known to differ from 0.
                        Value = 0,
                        Name = Language.Get("Lang.Status.Default.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Status.Default.1")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Index 0 is Value 0 when Optional is false and the None entry when it is true. A
                // caller that selects by index must know which mode produced the list.
                return e;
            }
        }

        /// <summary>
        /// 状态-现付
        /// </summary>
        public List<IntEntry> PayStatus
        {
            // Holds the same two values with the same Lang.Status.Default keys as Status above, so
            // both lists show identical labels. The lists are built separately, though, and
            // editing one does not change the other.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The keys are taken from the default status group rather than a group of
                        // their own, so a label change there shows up in both lists.
                        Value = 0,
                        Name = Language.Get("Lang.Status.Default.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Status.Default.1")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 状态-性别
        /// </summary>
        public List<IntEntry> Gender
        {
            // Two int entries, 0 and 1, labelled from the Lang.Enum.Gender keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix is the Value, so Value 1 looks up Lang.Enum.Gender.1.
                        Value = 0,
                        Name = Language.Get("Lang.Enum.Gender.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Enum.Gender.1")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // The list is new on every read, so sorting or filtering it in one control has no
                // effect on another control that reads the property.
                return e;
            }
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        public List<IntEntry> InvoiceType
        {
            // Three int entries, 1 to 3, with keys built from the Value under
            // Lang.Enum.InvoiceType.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // There is no 0 among the values, so unlike the 0-based lists, Value 0 is
                        // never a real choice here.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.InvoiceType.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.InvoiceType.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.InvoiceType.3")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 客户状态
        /// </summary>
        public List<IntEntry> ClientStatus
        {
            // Offers only the values 0 and 2. A stored 1 finds no entry in this list and so gets
            // no label from it.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Keys use the Lang.Status.Client prefix plus the Value, for example Value
                        // 2 looks up Lang.Status.Client.2.
                        Value = 0,
                        Name = Language.Get("Lang.Status.Client.0")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.Client.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 来源
        /// </summary>
        public List<IntEntry> ClientSource
        {
            // Three int entries, 1 to 3, under Lang.Enum.ClientSource. The Source property further
            // down is a separate string-valued list with different codes.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix matches the Value, so adding a value means adding a
                        // resource key with the same number.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.ClientSource.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.ClientSource.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.ClientSource.3")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None first.
                return e;
            }
        }

        /// <summary>
        /// 客户类别
        /// </summary>
        public List<StringEntry> ClientType
        {
            // String codes written in upper case. The key suffix repeats the code exactly, so
            // Value COMPANY looks up Lang.Enum.ClientType.COMPANY.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // If the code changes case, the key must change with it, because the key
                        // is spelled out literally and not built from the Value.
                        Value = "INDIVIDUAL",
                        Name = Language.Get("Lang.Enum.ClientType.INDIVIDUAL")
                    },
                    new StringEntry
                    {
                        Value = "COMPANY",
                        Name = Language.Get("Lang.Enum.ClientType.COMPANY")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        public List<StringEntry> BillingMode
        {
            // Three upper-case string codes whose keys end in the same text, under
            // Lang.Enum.BillingMode.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The list order is MONTHLY, WEEKLY, CASH, and controls show it in that
                        // order because nothing here sorts it.
                        Value = "MONTHLY",
                        Name = Language.Get("Lang.Enum.BillingMode.MONTHLY")
                    },
                    new StringEntry
                    {
                        Value = "WEEKLY",
                        Name = Language.Get("Lang.Enum.BillingMode.WEEKLY")
                    },
                    new StringEntry
                    {
                        Value = "CASH",
                        Name = Language.Get("Lang.Enum.BillingMode.CASH")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None first.
                return e;
            }
        }

        /// <summary>
        /// 体积类型
        /// </summary>
        public List<IntEntry> VolumetricType
        {
            // Two int entries, 0 and 1, labelled from Lang.Enum.VolumetricType keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // As in the other 0-based lists, Value 0 is a real option and not an empty
                        // choice.
                        Value = 0,
                        Name = Language.Get("Lang.Enum.VolumetricType.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Enum.VolumetricType.1")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 体积方式
        /// </summary>
        public List<IntEntry> VolumetricMethod
        {
            // Ten int entries, from 3000 to 12000 in steps of 1000, listed in ascending order.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Each key ends with a division sign followed by the same number. For
                        // example, Value 5000 looks up Lang.Enum.VolumetricMethod.÷5000, so the
                        // resource file must contain that non-ASCII character exactly as written.
                        Value = 3000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷3000")
                    },
                    new IntEntry
                    {
                        Value = 4000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷4000")
                    },
                    new IntEntry
                    {
                        Value = 5000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷5000")
                    },
                    new IntEntry
                    {
                        Value = 6000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷6000")
                    },
                    new IntEntry
                    {
                        Value = 7000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷7000")
                    },
                    new IntEntry
                    {
                        Value = 8000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷8000")
                    },
                    new IntEntry
                    {
                        Value = 9000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷9000")
                    },
                    new IntEntry
                    {
                        Value = 10000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷10000")
                    },
                    new IntEntry
                    {
                        Value = 11000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷11000")
                    },
                    new IntEntry
                    {
                        Value = 12000,
                        Name = Language.Get("Lang.Enum.VolumetricMethod.÷12000")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns ten entries, or eleven with None first. Without Optional, Value 3000 is
                // at index 0 and 12000 at index 9.
                return e;
            }
        }

        /// <summary>
        /// 状态-用户状态
        /// </summary>
        public List<IntEntry> UserStatus
        {
            // Two int entries, 1 and 2, under the Lang.Status.User keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The values start at 1, so 0 never belongs to a real choice in this list.
                        Value = 1,
                        Name = Language.Get("Lang.Status.User.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.User.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 状态-价格类型
        /// </summary>
        public List<IntEntry> PriceType
        {
            // Four int entries in the written order 0, 1, 3, 2. The order is kept as is, so 3 is
            // shown before 2.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Keys are the Lang.Enum.PriceType prefix plus the Value, so the unusual
                        // order affects only position, not which label goes with which value.
                        Value = 0,
                        Name = Language.Get("Lang.Enum.PriceType.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Enum.PriceType.1")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.PriceType.3")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.PriceType.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Without Optional, index 2 holds Value 3 and index 3 holds Value 2. With
                // Optional, each is one index later. Index-based code must not assume index equals
                // value.
                return e;
            }
        }

        /// <summary>
        /// 日期类型
        /// </summary>
        public List<StringEntry> DateType
        {
            // The Value strings are fixed Chinese text and do not go through Language.Get, so the
            // stored code is the same in every language. Only Name is translated.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The keys here are not built from the Value. Lang.BusinessDate,
                        // Lang.EntryAndExitDate and Lang.SignDate each have to be kept in step
                        // with their code by hand.
                        Value = "业务日期",
                        Name = Language.Get("Lang.BusinessDate")
                    },
                    new StringEntry
                    {
                        Value = "出入日期",
                        Name = Language.Get("Lang.EntryAndExitDate")
                    },
                    new StringEntry
                    {
                        Value = "签收日期",
                        Name = Language.Get("Lang.SignDate")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None first.
                return e;
            }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public List<IntEntry> OrderStatus
        {
            // Thirteen int entries listed in ascending order, with gaps between groups. For
            // example, there is no 40 and nothing between 22 and 30.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Each key is Lang.Status.Order plus the Value, so Value 45 looks up
                        // Lang.Status.Order.45.
                        Value = 10,
                        Name = Language.Get("Lang.Status.Order.10")
                    },
                    new IntEntry
                    {
                        Value = 11,
                        Name = Language.Get("Lang.Status.Order.11")
                    },
                    new IntEntry
                    {
                        Value = 20,
                        Name = Language.Get("Lang.Status.Order.20")
                    },
                    new IntEntry
                    {
                        Value = 21,
                        Name = Language.Get("Lang.Status.Order.21")
                    },
                    new IntEntry
                    {
                        Value = 22,
                        Name = Language.Get("Lang.Status.Order.22")
                    },
                    new IntEntry
                    {
                        Value = 30,
                        Name = Language.Get("Lang.Status.Order.30")
                    },
                    new IntEntry
                    {
                        Value = 41,
                        Name = Language.Get("Lang.Status.Order.41")
                    },
                    new IntEntry
                    {
                        Value = 42,
                        Name = Language.Get("Lang.Status.Order.42")
                    },
                    new IntEntry
                    {
                        Value = 43,
                        Name = Language.Get("Lang.Status.Order.43")
                    },
                    new IntEntry
                    {
                        Value = 44,
                        Name = Language.Get("Lang.Status.Order.44")
                    },
                    new IntEntry
                    {
                        Value = 45,
                        Name = Language.Get("Lang.Status.Order.45")
                    },
                    new IntEntry
                    {
                        Value = 50,
                        Name = Language.Get("Lang.Status.Order.50")
                    },
                    new IntEntry
                    {
                        Value = 60,
                        Name = Language.Get("Lang.Status.Order.60")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns thirteen entries, or fourteen with None first. Without Optional, Value
                // 60 is the last entry at index 12.
                return e;
            }
        }

        /// <summary>
        /// 跟踪状态-揽件状态
        /// </summary>
        public List<IntEntry> OrderCollectionStatus
        {
            // Two int entries, 1 and 2, under the Lang.Status.OrderCollection keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix is the Value, so a new value needs a resource key with
                        // the same number.
                        Value = 1,
                        Name = Language.Get("Lang.Status.OrderCollection.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.OrderCollection.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 投诉类别
        /// </summary>
        public List<IntEntry> InputType
        {
            // Six int entries, 1, 2, 3, 5, 6 and 7, with no 4. A stored 4 has no label in this
            // list.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The keys use the Lang.Type.InputType prefix. That is a different group
                        // from the Lang.Enum.InputType keys used by InputDataType, so the two
                        // lists do not share labels.
                        Value = 1,
                        Name = Language.Get("Lang.Type.InputType.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Type.InputType.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Type.InputType.3")
                    },
                    new IntEntry
                    {
                        Value = 5,
                        Name = Language.Get("Lang.Type.InputType.5")
                    },
                    new IntEntry
                    {
                        Value = 6,
                        Name = Language.Get("Lang.Type.InputType.6")
                    },
                    new IntEntry
                    {
                        Value = 7,
                        Name = Language.Get("Lang.Type.InputType.7")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns six entries, or seven with None first.
                return e;
            }
        }

        /// <summary>
        /// 跟踪状态-状态
        /// </summary>
        public List<IntEntry> TrackStatus
        {
            // Twenty-nine int entries, ascending from 21 to 99 with gaps. For example, after 44
            // the next value is 49, then 60.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Each key is Lang.Status.Track plus the Value, so Value 98 looks up
                        // Lang.Status.Track.98.
                        Value = 21,
                        Name = Language.Get("Lang.Status.Track.21")
                    },
                    new IntEntry
                    {
                        Value = 22,
                        Name = Language.Get("Lang.Status.Track.22")
                    },
                    new IntEntry
                    {
                        Value = 23,
                        Name = Language.Get("Lang.Status.Track.23")
                    },
                    new IntEntry
                    {
                        Value = 29,
                        Name = Language.Get("Lang.Status.Track.29")
                    },
                    new IntEntry
                    {
                        Value = 30,
                        Name = Language.Get("Lang.Status.Track.30")
                    },
                    new IntEntry
                    {
                        Value = 31,
                        Name = Language.Get("Lang.Status.Track.31")
                    },
                    new IntEntry
                    {
                        Value = 32,
                        Name = Language.Get("Lang.Status.Track.32")
                    },
                    new IntEntry
                    {
                        Value = 39,
                        Name = Language.Get("Lang.Status.Track.39")
                    },
                    new IntEntry
                    {
                        Value = 40,
                        Name = Language.Get("Lang.Status.Track.40")
                    },
                    new IntEntry
                    {
                        Value = 41,
                        Name = Language.Get("Lang.Status.Track.41")
                    },
                    new IntEntry
                    {
                        Value = 42,
                        Name = Language.Get("Lang.Status.Track.42")
                    },
                    new IntEntry
                    {
                        Value = 43,
                        Name = Language.Get("Lang.Status.Track.43")
                    },
                    new IntEntry
                    {
                        Value = 44,
                        Name = Language.Get("Lang.Status.Track.44")
                    },
                    new IntEntry
                    {
                        Value = 49,
                        Name = Language.Get("Lang.Status.Track.49")
                    },
                    new IntEntry
                    {
                        Value = 60,
                        Name = Language.Get("Lang.Status.Track.60")
                    },
                    new IntEntry
                    {
                        Value = 61,
                        Name = Language.Get("Lang.Status.Track.61")
                    },
                    new IntEntry
                    {
                        Value = 62,
                        Name = Language.Get("Lang.Status.Track.62")
                    },
                    new IntEntry
                    {
                        Value = 63,
                        Name = Language.Get("Lang.Status.Track.63")
                    },
                    new IntEntry
                    {
                        Value = 69,
                        Name = Language.Get("Lang.Status.Track.69")
                    },
                    new IntEntry
                    {
                        Value = 71,
                        Name = Language.Get("Lang.Status.Track.71")
                    },
                    new IntEntry
                    {
                        Value = 72,
                        Name = Language.Get("Lang.Status.Track.72")
                    },
                    new IntEntry
                    {
                        Value = 73,
                        Name = Language.Get("Lang.Status.Track.73")
                    },
                    new IntEntry
                    {
                        Value = 74,
                        Name = Language.Get("Lang.Status.Track.74")
                    },
                    new IntEntry
                    {
                        Value = 79,
                        Name = Language.Get("Lang.Status.Track.79")
                    },
                    new IntEntry
                    {
                        Value = 91,
                        Name = Language.Get("Lang.Status.Track.91")
                    },
                    new IntEntry
                    {
                        Value = 92,
                        Name = Language.Get("Lang.Status.Track.92")
                    },
                    new IntEntry
                    {
                        Value = 93,
                        Name = Language.Get("Lang.Status.Track.93")
                    },
                    new IntEntry
                    {
                        Value = 98,
                        Name = Language.Get("Lang.Status.Track.98")
                    },
                    new IntEntry
                    {
                        Value = 99,
                        Name = Language.Get("Lang.Status.Track.99")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Tracing the order: 21, 22, 23, 29, 30, 31, 32, 39, 40, 41, 42, 43, 44, 49 fill
                // indexes 0 to 13, so Value 60 is at index 14 without Optional and at 15 with it.
                return e;
            }
        }

        /// <summary>
        /// 状态-打印单据类型
        /// </summary>
        public List<StringEntry> LabelType
        {
            // Four upper-case string codes, and each key ends in the same code under
            // Lang.Enum.Label.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // Codes such as MAIN_ORDER contain an underscore, and the key spells it
                        // the same way, so both must match exactly.
                        Value = "ORDER",
                        Name = Language.Get("Lang.Enum.Label.ORDER")
                    },
                    new StringEntry
                    {
                        Value = "PICKING",
                        Name = Language.Get("Lang.Enum.Label.PICKING")
                    },
                    new StringEntry
                    {
                        Value = "INVOICE",
                        Name = Language.Get("Lang.Enum.Label.INVOICE")
                    },
                    new StringEntry
                    {
                        Value = "MAIN_ORDER",
                        Name = Language.Get("Lang.Enum.Label.MAIN_ORDER")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns four entries, or five with None first.
                return e;
            }
        }

        /// <summary>
        /// 货物类型
        /// </summary>
        public List<IntEntry> GoodsType
        {
            // Three int entries, 0 to 2. Their labels come from general keys that are not built
            // from the Value.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Because the key names are not tied to the numbers, reordering or
                        // renumbering entries will not flag a mismatch; each Name must be checked
                        // against its Value by hand.
                        Value = 0,
                        Name = Language.Get($"Lang.File") //文件
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get($"Lang.Package") //包裹
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get($"Lang.Backpack") //背包
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 站点-发货状态
        /// </summary>
        public List<IntEntry> SendStatus
        {
            // Two int entries, 1 and 2, under Lang.Status.SiteForwarding.SendStatus.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The receive status and receive result lists that follow use the same
                        // values 1 and 2 but their own key groups, so their labels differ while
                        // their codes overlap.
                        Value = 1,
                        Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 站点-收货状态
        /// </summary>
        public List<IntEntry> ReceiveStatus
        {
            // Two int entries, 1 and 2, labelled from Lang.Status.SiteForwarding.ReceiveStatus
            // keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix is the Value, for example Value 2 looks up the key ending
                        // in ReceiveStatus.2.
                        Value = 1,
                        Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 站点-收货结果
        /// </summary>
        public List<IntEntry> ReceiveResult
        {
            // Two int entries, 1 and 2, labelled from Lang.Status.SiteForwarding.ReceiveResult
            // keys.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Compared with ReceiveStatus, only the key group changes; the codes are
                        // the same.
                        Value = 1,
                        Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 查询项输入域类型
        /// </summary>
        public List<StringEntry> InputDataType
        {
            // Six string codes, listed in alphabetical order, with each key ending in the same
            // code under Lang.Enum.InputType.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The $ prefix has no placeholders to fill, so each key is the literal
                        // text shown.
                        Value = "Date",
                        Name = Language.Get($"Lang.Enum.InputType.Date")
                    },
                    new StringEntry
                    {
                        Value = "Dictionary",
                        Name = Language.Get($"Lang.Enum.InputType.Dictionary")
                    },
                    new StringEntry
                    {
                        Value = "Enum",
                        Name = Language.Get($"Lang.Enum.InputType.Enum")
                    },
                    new StringEntry
                    {
                        Value = "In",
                        Name = Language.Get($"Lang.Enum.InputType.In")
                    },
                    new StringEntry
                    {
                        Value = "Number",
                        Name = Language.Get($"Lang.Enum.InputType.Number")
                    },
                    new StringEntry
                    {
                        Value = "Text",
                        Name = Language.Get($"Lang.Enum.InputType.Text")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns six entries, or seven with None first.
                return e;
            }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public List<StringEntry> PaymentType
        {
            // The codes are the digit strings "0" to "4", stored as strings and not ints. A stored
            // code must therefore be compared as text, not parsed as a number.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The keys are named words and not the digit, so each entry's label is
                        // tied to its code only by its position in this array.
                        Value = "0",
                        Name = Language.Get($"Lang.Enum.PaymentType.Cash")//现金
                    },
                    new StringEntry
                    {
                        Value = "1",
                        Name = Language.Get($"Lang.Enum.PaymentType.Transfer")//转账
                    },
                    new StringEntry
                    {
                        Value = "2",
                        Name = Language.Get($"Lang.Enum.PaymentType.Network")//网银
                    },
                    new StringEntry
                    {
                        Value = "3",
                        Name = Language.Get($"Lang.Enum.PaymentType.WriteOff")//抵用
                    },
                    new StringEntry
                    {
                        Value = "4",
                        Name = Language.Get($"Lang.Enum.PaymentType.Other")//其他
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns five entries, or six with None at index 0. Without Optional, each code's
                // index equals the number in its string.
                return e;
            }
        }

        /// <summary>
        /// 状态-付款状态
        /// </summary>
        public List<StringEntry> PaymentStatus
        {
            // Two string codes, "0" and "1". Their keys end in the same digit under
            // Lang.Status.PaymentStatus.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The codes are strings here, while the status lists above use ints for
                        // similar 0/1 pairs, so values from the two kinds cannot be compared
                        // directly.
                        Value = "0",
                        Name = Language.Get($"Lang.Status.PaymentStatus.0")//未还
                    },
                    new StringEntry
                    {
                        Value = "1",
                        Name = Language.Get($"Lang.Status.PaymentStatus.1")//已还
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 状态-账单状态
        /// </summary>
        public List<StringEntry> BillStatus
        {
            // Three string codes, "0" to "2", whose keys end in the same digit under
            // Lang.Status.BillStatus.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The entries run in ascending code order, so without Optional, index and
                        // code digit line up.
                        Value = "0",
                        Name = Language.Get($"Lang.Status.BillStatus.0")//已录入
                    },
                    new StringEntry
                    {
                        Value = "1",
                        Name = Language.Get($"Lang.Status.BillStatus.1")//已对账
                    },
                    new StringEntry
                    {
                        Value = "2",
                        Name = Language.Get($"Lang.Status.BillStatus.2")//已核销
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None first.
                return e;
            }
        }

        /// <summary>
        /// 匹配方案
        /// </summary>
        public List<StringEntry> MatchingMethod
        {
            // Three string codes, "0" to "2". Their labels come from general keys that are not
            // built from the code.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // Since the keys are shared general labels, changing one of them also
                        // changes the text anywhere else that key is used.
                        Value = "0",
                        Name = Language.Get($"Lang.WaybillNumber")//运单号
                    },
                    new StringEntry
                    {
                        Value = "1",
                        Name = Language.Get($"Lang.TransportNumber")//运输单号
                    },
                    new StringEntry
                    {
                        Value = "2",
                        Name = Language.Get($"Lang.ReferenceNo")//参考编号
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 生成账单类型
        /// </summary>
        public List<StringEntry> BillType
        {
            // Two string codes that start at "1", not "0", so index and code differ by one even
            // without Optional.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // The keys are named labels under the plain Lang prefix and are not
                        // derived from the code.
                        Value = "1",
                        Name = Language.Get($"Lang.MonthlyAndWeeklyBill")
                    },
                    new StringEntry
                    {
                        Value = "2",
                        Name = Language.Get($"Lang.ExCreditsBill")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 状态-跟踪信息来源
        /// </summary>
        public List<StringEntry> TrackingSource
        {
            // Two upper-case string codes with keys under Lang.Status.TrackingItem.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // SYSTEM also appears as a code in Source below, but each list uses its
                        // own key group, so the same code can show different text in the two
                        // lists.
                        Value = "PROVIDER",
                        Name = Language.Get($"Lang.Status.TrackingItem.PROVIDER")
                    },
                    new StringEntry
                    {
                        Value = "SYSTEM",
                        Name = Language.Get($"Lang.Status.TrackingItem.SYSTEM")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 来源
        /// </summary>
        public List<StringEntry> Source
        {
            // Two string codes, SYSTEM and CLIENT, with keys under Lang.Enum.Source.
            get
            {
                var e = new StringEntry[]
                {
                    new StringEntry
                    {
                        // This string list is separate from ClientSource, which uses int codes;
                        // the two are not interchangeable.
                        Value = "SYSTEM",
                        Name = Language.Get($"Lang.Enum.Source.SYSTEM")
                    },
                    new StringEntry
                    {
                        Value = "CLIENT",
                        Name = Language.Get($"Lang.Enum.Source.CLIENT")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 撤单状态
        /// </summary>
        public List<IntEntry> OrderCancelStatus
        {
            // Two int entries, 1 and 2, under Lang.Enum.OrderCancelStatus.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix is the Value, so Value 1 looks up
                        // Lang.Enum.OrderCancelStatus.1.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.OrderCancelStatus.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.OrderCancelStatus.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns two entries, or three with None first.
                return e;
            }
        }

        /// <summary>
        /// 状态-上门揽件状态
        /// </summary>
        public List<IntEntry> PickUpStatus
        {
            // Three int entries, 0 to 2, with keys under Lang.Status.Pickup.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Value 0 is a real status here, so an unset or None selection cannot be
                        // detected just by testing for 0.
                        Value = 0,
                        Name = Language.Get("Lang.Status.Pickup.0")
                    },
                    new IntEntry
                    {
                        Value = 1,
                        Name = Language.Get("Lang.Status.Pickup.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Status.Pickup.2")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns three entries, or four with None first.
                return e;
            }
        }

        /// <summary>
        /// 下单编辑项
        /// </summary>
        public List<IntEntry> OrderEditField
        {
            // Four int entries, 1 to 4, with keys under Lang.Enum.OrderEditField.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The values start at 1, so without Optional each entry sits one index
                        // below its number.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.OrderEditField.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.OrderEditField.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.OrderEditField.3")
                    },
                    new IntEntry
                    {
                        Value = 4,
                        Name = Language.Get("Lang.Enum.OrderEditField.4")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns four entries, or five with None at index 0.
                return e;
            }
        }

        /// <summary>
        /// 下单付款方式
        /// </summary>
        public List<IntEntry> PayMethod
        {
            // Five int entries, 1, 2, 3, 8 and 9, with nothing from 4 to 7. A stored value in that
            // gap has no label here.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // The key suffix is the Value under Lang.Enum.PayMethod. The comma after
                        // the last entry is allowed in a C# array initializer and adds no entry.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.PayMethod.1")
                    },
                    new IntEntry
                    {
                        Value = 2,
                        Name = Language.Get("Lang.Enum.PayMethod.2")
                    },
                    new IntEntry
                    {
                        Value = 3,
                        Name = Language.Get("Lang.Enum.PayMethod.3")
                    },
                    new IntEntry
                    {
                        Value = 8,
                        Name = Language.Get("Lang.Enum.PayMethod.8")
                    },
                    new IntEntry
                    {
                        Value = 9,
                        Name = Language.Get("Lang.Enum.PayMethod.9")
                    },
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Returns five entries, or six with None first. Without Optional, Value 8 is at
                // index 3.
                return e;
            }
        }

        /// <summary>
        /// 退款状态
        /// </summary>
        public List<IntEntry> RefundState
        {
            // Two int entries written as 1 then 0, and that reversed order is kept in the list.
            get
            {
                var e = new IntEntry[]
                {
                    new IntEntry
                    {
                        // Keys are Lang.Enum.RefundState plus the Value, so position does not
                        // change which label goes with which code.
                        Value = 1,
                        Name = Language.Get("Lang.Enum.RefundState.1")
                    },
                    new IntEntry
                    {
                        Value = 0,
                        Name = Language.Get("Lang.Enum.RefundState.0")
                    }
                }.ToList();
                // 添加无选项
                if (Optional) e.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
                // Without Optional, index 0 holds Value 1 and index 1 holds Value 0. With
                // Optional, both move down one place behind None.
                return e;
            }
        }
    }
}
