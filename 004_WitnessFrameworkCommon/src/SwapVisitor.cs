/*
 * Rewrites an expression tree, replacing each node that is the same instance as from with to; one
 * use is swapping one lambda parameter for another.
 */
using System.Linq.Expressions;

namespace Witness.Framework.Common
{
	public class SwapVisitor : ExpressionVisitor
	{
		private readonly Expression _from, _to;

		public SwapVisitor(Expression from, Expression to)
		{
			_from = from;
			_to = to;
		}

		public override Expression Visit(Expression node)
		{
			return node == _from ? _to : base.Visit(node);
		}
	}
}
