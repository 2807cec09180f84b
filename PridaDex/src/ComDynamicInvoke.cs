/*
 * Offers a generic extension method that passes any value to a caller-supplied function as object
 * and returns that function's result.
 */
using System;
using COM = System.Runtime.InteropServices.ComTypes;

using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Wellazo;
namespace PridaDex
{
    public static class ComDynamicInvoke
    {
        public static T Dyanmic<C, T>(this C o, Func<object, T> fun)
        {
            return fun(o);
        }
    }
}
