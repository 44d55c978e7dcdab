/*
 * Converts loosely typed values, such as DataRow cells and dictionary entries, to a requested
 * type. The generic Convert<T> delegates to Convert(object, Type), which handles null and DBNull
 * and rewrites "True"/"False" to 1/0 for int, short, long and decimal targets, and 1/"1"/0/"0" to
 * booleans. It then calls System.Convert.ChangeType. IsNullableType chooses the Nullable branch,
 * which converts to the underlying type.
 */
using System;
using System.ComponentModel;

namespace TMS.Client.Utils
{
    public class Converter
    {
        public static T Convert<T>(object value)
        {
            Type t = typeof(T);
            // For a non-nullable value type, Convert returns DBNull on null input, and this
            // wrapper turns that into default(T). For example, Convert<int>(DBNull.Value) gives 0,
            // while Convert<int?>(null) gets null from the Nullable branch.
            object result = Convert(value, t);
            //值类型的空值 (DBNull) 取默认值
            return result == System.Convert.DBNull ? default(T) : (T)(dynamic)result;
        }

        /// <summary>
        /// On null or DBNull input, it returns null for nullable and reference targets and DBNull
        /// for non-nullable value targets. Any exception raised during conversion is swallowed, and
        /// the boxed int 0 is returned instead.
        /// </summary>
        public static object Convert(object value, Type type)
        {
            try
            {
                if (IsNullableType(type))
                {
                    if (value == null || value == System.Convert.DBNull)
                    {
                        return null;
                    }


                    // Matching is exact and case-sensitive, so only "True" and "False" are
                    // rewritten. For example, "True" becomes 1, but "true" reaches ChangeType
                    // unchanged, fails to parse, and the catch returns 0.
                    if (type.Equals(typeof(int?)) || type.Equals(typeof(short?)) || type.Equals(typeof(long?)) || type.Equals(typeof(decimal?)))
                    {
                        if (value.Equals("True"))
                        {
                            value = 1;
                        }
                        else if (value.Equals("False"))
                        {
                            value = 0;
                        }
                    }
                    else if (type.Equals(typeof(bool?)))
                    {
                        if (value.Equals("1") || value.Equals(1))
                        {
                            value = true;
                        }
                        else if (value.Equals("0") || value.Equals(0))
                        {
                            value = false;
                        }
                    }


                    // ChangeType cannot target Nullable<T> itself, so the value is converted to
                    // the underlying type. For example, "12.5" for decimal? becomes 12.5m.
                    NullableConverter nullableConverter = new NullableConverter(type);
                    return System.Convert.ChangeType(value, nullableConverter.UnderlyingType);
                }
                else
                {
                    if (value == null || value == System.Convert.DBNull)
                    {
                        return type.IsValueType ? System.Convert.DBNull : null;
                    }

                    if (type.Equals(typeof(int)) || type.Equals(typeof(short)) || type.Equals(typeof(long)) || type.Equals(typeof(decimal)))
                    {
                        if (value.Equals("True"))
                        {
                            value = 1;
                        }
                        else if (value.Equals("False"))
                        {
                            value = 0;
                        }
                    }
                    else if (type.Equals(typeof(bool)))
                    {
                        if (value.Equals("1") || value.Equals(1))
                        {
                            value = true;
                        }
                        else if (value.Equals("0") || value.Equals(0))
                        {
                            value = false;
                        }
                    }
                    return System.Convert.ChangeType(value, type);
                }

            }
            catch (System.Exception ex)
            {
                return 0;
            }
        }

        private static bool IsNullableType(Type theType)
        {
            return (theType.IsGenericType && theType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)));
        }

    }
}
