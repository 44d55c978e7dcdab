/*
 * Round-trip self-test for MessageObject, run by its static constructor. Test fills one property
 * of each supported kind and serializes them. It then checks the byte slices at fixed offsets,
 * parses the bytes back and compares the values. The hook methods named in the MsgPart attributes
 * return a byte array length of 3, a list item count of 3 and a preset list item.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Telveren.TMS.Core.Message
{
    public class MessageObjectTester : MessageObject
    {
        #region Properties

        [MsgPart]
        private Byte Byte { get; set; }
        /// <summary>
        /// Names the size hook; CalcSizeMeth returns TestByteArray's length, 3.
        /// </summary>
        [MsgPart(
            CalcSizeMeth = "CalcSizeMeth"
        )]
        private Byte[] ByteArray { get; set; }
        [MsgPart]
        private UInt16 UInt16 { get; set; }
        [MsgPart]
        private UInt32 UInt32 { get; set; }
        [MsgPart]
        private UInt64 UInt64 { get; set; }
        [MsgPart]
        private Int16 Int16 { get; set; }
        [MsgPart]
        private Int32 Int32 { get; set; }
        [MsgPart]
        private Int64 Int64 { get; set; }
        [MsgPart]
        private float Float { get; set; }
        [MsgPart]
        private double Double { get; set; }
        [MsgPart]
        private SubMessageObject Sub { get; set; }
        /// <summary>
        /// Names the list hooks: CalcItemCountMeth returns 3, and PrepareNextListItemMeth returns a
        /// fresh preset SubMessageObject.
        /// </summary>
        [MsgPart(
            CalcItemCountMeth = "CalcItemCountMeth",
            PrepareNextListItemMeth = "PrepareNextListItemMeth"
        )]
        private List<MessageObject> TestList { get; set; }
        
        #endregion

        #region Methods used for bytearray size calculation and item count calculation and preparing next item in list

        public int CalcItemCountMeth(byte[] bytes)
        {
            return 3; 
        }
        public MessageObject PrepareNextListItemMeth(byte[] bytes)
        {
            SubMessageObject ret = new SubMessageObject();
            ret.Test1 = TestArray1;
            ret.Test2 = TestArray2;         
            return ret;
        }

        public int CalcSizeMeth(byte[] bytes)
        {
            return TestByteArray.Count();
        }

        #endregion

        /// <summary>
        /// Values written by Test and compared after the parse; TestArray1 and TestArray2 have
        /// lengths 3 and 1, matching SubMessageObject's size hooks.
        /// </summary>
        Byte TestByte = 175;
        Byte[] TestByteArray = { 190, 234, 170 };
        UInt16 TestUInt16 = 1337;
        UInt32 TestUInt32 = 135555537;
        UInt64 TestUInt64 = 135588112211885537;
        Int16 TestInt16 = 7331;
        Int32 TestInt32 = 735555531;
        Int64 TestInt64 = 735588112211885531;
        float TestFloat = 1.57331f;
        double TestDouble = 13.37;
        byte[] TestArray1 = new Byte[] { 222, 173, 190 };
        Byte[] TestArray2 = new Byte[] { 239 };



        /// <summary>
        /// Sub and TestList must exist before Test sets values on them.
        /// </summary>
        public MessageObjectTester() : base()
        {
            Sub = new SubMessageObject();
            TestList = new List<MessageObject>();
        }


        public void Test()
        {
            Byte = TestByte;
            ByteArray = TestByteArray;
            UInt16 = TestUInt16;
            UInt32 = TestUInt32;
            UInt64 = TestUInt64;
            Int16 = TestInt16;
            Int32 = TestInt32;
            Int64 = TestInt64;
            Float = TestFloat;
            Double = TestDouble;
            Sub.Test1 = TestArray1;
            Sub.Test2 = TestArray2;
            SubMessageObject msgObj = new SubMessageObject();
            msgObj.Test1 = TestArray1;
            msgObj.Test2 = TestArray2;
            // The same item is added three times, matching the 3 returned by CalcItemCountMeth.
            TestList.Add(msgObj);
            TestList.Add(msgObj);
            TestList.Add(msgObj);
            // Expected layout: 1 + 3 + 2 + 4 + 8 + 2 + 4 + 8 + 4 + 8 bytes bring the offset to 44,
            // the Sub arrays take offsets 44 to 47, and the three list items follow from offset 48
            // unchecked.
            Byte[] bytes = ByteStream;
            if (BitConverter.ToString(bytes.Skip(0).Take(1).ToArray()) != "AF") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(1).Take(3).ToArray()) != "BE-EA-AA") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(4).Take(2).ToArray()) != "05-39") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(6).Take(4).ToArray()) != "08-14-69-D1") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(10).Take(8).ToArray()) != "01-E1-B4-AB-70-27-BD-E1") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(18).Take(2).ToArray()) != "1C-A3") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(20).Take(4).ToArray()) != "2B-D7-AF-CB") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(24).Take(8).ToArray()) != "0A-35-55-7D-A1-63-BD-DB") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(32).Take(4).ToArray()) != "3F-C9-62-39") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(36).Take(8).ToArray()) != "40-2A-BD-70-A3-D7-0A-3D") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(44).Take(3).ToArray()) != "DE-AD-BE") throw new Exception();
            if (BitConverter.ToString(bytes.Skip(47).Take(1).ToArray()) != "EF") throw new Exception();
            // Parsing the just-produced bytes must restore every checked value; TestList is not
            // compared afterwards.
            ByteStream = bytes;
            if (Byte != TestByte) throw new Exception();
            if (!ByteArray.SequenceEqual(TestByteArray)) throw new Exception();
            if (UInt16 != TestUInt16) throw new Exception();
            if (UInt32 != TestUInt32) throw new Exception();
            if (UInt64 != TestUInt64) throw new Exception();
            if (Int16 != TestInt16) throw new Exception();
            if (Int32 != TestInt32) throw new Exception();
            if (Int64 != TestInt64) throw new Exception();
            if (Float != TestFloat) throw new Exception();
            if (Double != TestDouble) throw new Exception();
            if (!Sub.Test1.SequenceEqual(TestArray1)) throw new Exception();
            if (!Sub.Test2.SequenceEqual(TestArray2)) throw new Exception();

        }

        /// <summary>
        /// Nested message of two byte arrays whose size hooks fix their lengths at 3 and 1.
        /// </summary>
        public class SubMessageObject : MessageObject
        {
            [MsgPart(
                CalcSizeMeth = "CalcSizeMeth1"
            )]
            public Byte[] Test1 { get; set; }
            [MsgPart(
                CalcSizeMeth = "CalcSizeMeth2"
            )]
            public Byte[] Test2 { get; set; }

            public int CalcSizeMeth1(byte[] bytes)
            {
                return 3;
            }

            public int CalcSizeMeth2(byte[] bytes)
            {
                return 1;
            }


        }
    }
}
