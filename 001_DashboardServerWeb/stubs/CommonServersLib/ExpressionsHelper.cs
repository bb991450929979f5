// Stand-in for the maker's CommonServersLib (not available here): builds the predicates the data objects query with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CommonServersLib.Utility
{
    public static class ExpressionsHelper
    {
        /// <summary>
        /// Builds e => selector(e) == values[0] || selector(e) == values[1] || ...; an empty list
        /// matches nothing.
        /// </summary>
        public static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>(Expression<Func<TElement, TValue>> selector, List<TValue> values)
        {
            ParameterExpression element = selector.Parameters.Single();
            Expression body = values.Select(value => (Expression)Expression.Equal(selector.Body, Expression.Constant(value, typeof(TValue))))
                                    .DefaultIfEmpty(Expression.Constant(false))
                                    .Aggregate(Expression.OrElse);
            return Expression.Lambda<Func<TElement, bool>>(body, element);
        }
    }
}
