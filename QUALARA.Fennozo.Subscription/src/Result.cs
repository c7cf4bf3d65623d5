/*
 * Result types that pair an integer error code with a boolean or string payload.
 */
using System;



using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	public abstract class Result {
		public int Error { get; set; }
	}
	public class BoolResult : Result {
		public Boolean Result { get; set; }
	}
	public class StringResult : Result {
		public string Result { get; set; }
	}
}
