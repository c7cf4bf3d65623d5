using System;
using System.Collections.Generic;

namespace System.Linq
{
	/// <summary>
	/// Provides a set of <see langword="static" /> (<see langword="Shared" /> in
	/// Visual Basic) methods for querying objects that implement
	/// <see cref="IEnumerable{T}" />.
	/// </summary>
	public static class EnumerableEx
	{
		/// <summary>
		/// Identity - Reduce parameter into itself.
		/// </summary>
		/// 
		/// <returns>
		/// Return source.
		/// </returns>
		/// 
		/// <param name="source">
		/// The value to return.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// The type of source.
		/// </typeparam>
		public static TSource Id<TSource>(TSource source)
		{
			return source;
		}

		/// <summary>
		/// Concatenates the elements of one or more sequences.
		/// </summary>
		/// 
		/// <returns>
		/// Return an <see cref="IEnumerable{T}" /> that contains the concatenation of the
		/// element from sources.
		/// </returns>
		/// 
		/// <param name="sources">
		/// An array of <see cref="IEnumerable{T}" /> to concatenate.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// The type of the elements of source.
		/// </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="sources" /> is <see langword="null" />.</para>
		/// </exception>
		public static IEnumerable<TSource> ConcatAll<TSource>(params IEnumerable<TSource>[] sources)
		{
			// Null sequences inside the array are skipped rather than throwing, so ConcatAll(a,
			// null, b) yields the items of a then b. A null array itself throws when WhereNot
			// reaches Where.
			return sources
				.WhereNot(x => x == null)
				.SelectMany(Id);
		}

		/// <summary>
		/// Returns a sequence containing a single element.
		/// </summary>
		/// 
		/// <returns>
		/// Returns a sequence containing a single element equal to source.
		/// </returns>
		/// 
		/// <param name="source">
		/// The element to return in the sequence.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// The type of the element of source.
		/// </typeparam>
		public static IEnumerable<TSource> Return<TSource>(TSource source)
		{
			// Being an iterator, nothing runs until the sequence is enumerated, and each
			// enumeration yields source again.
			yield return source;
		}

		/// <summary>
		/// Of - Create array of parameter.
		/// </summary>
		/// 
		/// <returns>
		/// Return an array that contains the source elements.
		/// </returns>
		/// 
		/// <param name="sources">
		/// An array of TSource.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// The type of the elements of sources.
		/// </typeparam>
		public static TSource[] Of<TSource>(params TSource[] sources)
		{
			// Returns the very array the params call built, so callers get a mutable array, not a
			// copy.
			return sources;
		}

		/// <summary>
		/// The whereNot - it is just where not.
		/// </summary>
		/// 
		/// <returns>
		/// Returns an <see cref="IEnumerable{T}" /> that contains elements from the input
		/// source that do not satisfy the condition.
		/// </returns>
		/// 
		/// <param name="source">
		/// An <see cref="IEnumerable{T}" /> to filter.
		/// </param>
		/// 
		/// <param name="predicate">
		/// A function to test each source element for a condition.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// The type of the elements of source.
		/// </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source" /> is <see langword="null" />.</para>
		/// </exception>
		public static IEnumerable<TSource> WhereNot<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
		{
			// Where is lazy, so the predicate is only called while the result is enumerated. A
			// null predicate fails at that point, not at this call.
			return source.Where(x => !predicate(x));
		}

		/// <summary>
		/// The string concat.
		/// </summary>
		/// 
		/// <returns>
		/// Returns <see cref="string" />.
		/// </returns>
		/// 
		/// <param name="source">
		/// The source.
		/// </param>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source" /> is <see langword="null" />.</para>
		/// </exception>
		public static string StringConcat(this IEnumerable<char> source)
		{
			// Each char is appended in order, so an empty source gives an empty string.
			return string.Concat(source);
		}

		/// <summary>
		/// The string join.
		/// </summary>
		/// 
		/// <returns>
		/// Returns <see cref="string" />.
		/// </returns>
		/// 
		/// <param name="source">
		/// The source.
		/// </param>
		/// <param name="separator">
		/// The separator.
		/// </param>
		/// 
		/// <typeparam name="T">
		/// Generic parameter.
		/// </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source" /> is <see langword="null" />.</para>
		/// </exception>
		public static string StringJoin<T>(this IEnumerable<T> source, string separator)
		{
			// Each element goes through ToString, and a null element becomes an empty entry, so
			// {1, null, 3} with "," gives "1,,3".
			return string.Join(separator, source);
		}

		/// <summary>
		/// The distinct by.
		/// </summary>
		/// 
		/// <returns>
		/// Returns an <see cref="IEnumerable{T}" /> that contains elements from the input sequence
		/// without duplicates.
		/// </returns>
		/// 
		/// <param name="source">
		/// The source.
		/// </param>
		/// <param name="projection">
		/// The projection.
		/// </param>
		/// 
		/// <typeparam name="T">
		/// Generic parameter.
		/// </typeparam>
		/// <typeparam name="Y">
		/// Generic parameter.
		/// </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="source" /> is <see langword="null" />.</para>
		/// </exception>
		public static IEnumerable<T> DistinctBy<T, Y>(this IEnumerable<T> source, Func<T, Y> projection)
		{
			// GroupBy keeps groups in the order their keys first appear and each group in source
			// order, so the first item seen for each key survives. The whole source is read before
			// the first item is yielded.
			return source.GroupBy(projection).Select(Enumerable.First);
		}

		/// <summary>
		/// The none.
		/// </summary>
		/// 
		///  <returns>
		///  Returns <see cref="bool" />.
		///  </returns>
		/// 
		/// <param name="source">
		///  The source.
		///  </param>
		///  
		///  <typeparam name="TSource">
		/// 	Generic Type.
		///  </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// 	<para><paramref name="source" /> is <see langword="null" />.</para>
		/// </exception>
		public static bool None<TSource>(this IEnumerable<TSource> source)
		{
			return !source.Any();
		}

		/// <summary>
		/// The is one.
		/// </summary>
		/// 
		/// <typeparam name="TSource">
		/// Generic parameter.
		/// </typeparam>
		public static bool IsExactlyOne<TSource>(this IEnumerable<TSource> source)
		{
			// Take(2) stops after two items, so an infinite or long sequence is never read in
			// full. Zero or two-plus items both give false.
			return source.Take(2).Count() == 1;
		}

		/// <summary>
		/// The MaxBy.
		/// </summary>
		/// 
		/// <returns>
		/// Returns the max value by.
		/// </returns>
		/// 
		/// <param name="sources">
		/// The source data.
		/// </param>
		/// <param name="projection">
		/// The projection.
		/// </param>
		/// 
		/// <typeparam name="TSource">
		/// Generic parameter for TSource.
		/// </typeparam>
		///  
		/// <typeparam name="TProjection">
		/// Generic parameter for TProjection.
		/// </typeparam>
		/// 
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="sources" /> is <see langword="null" />.</para>
		/// </exception>
		public static TSource MaxBy<TSource, TProjection>(this IEnumerable<TSource> sources, Func<TSource, TProjection> projection) where TProjection : IComparable<TProjection>
		{
			// Checked up front because projection is called on every element below.
			if (projection == null) {
				throw new ArgumentNullException(nameof(projection));
			}

			// Starts from the first element, or default(TSource) when empty, so an empty source
			// returns default without calling projection.
			var maxValue = sources.FirstOrDefault();
			// The source is enumerated twice (here and in FirstOrDefault), so a one-shot sequence
			// can give a wrong start value.
			foreach (TSource source in sources) {
				// Strict > keeps the earliest of tied maxima. projection runs on maxValue each
				// pass, so it is called about twice per element and must return the same value
				// each time.
				if (projection(source).CompareTo(projection(maxValue)) > 0) {
					maxValue = source;
				}
			}

			return maxValue;
		}
	}
}
