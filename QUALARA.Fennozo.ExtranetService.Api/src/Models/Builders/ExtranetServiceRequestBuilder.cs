/*
 * Generic base for builders whose Build returns a specific request type, with the builder's own
 * type passed as the second type argument.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
	public abstract class ExtranetServiceRequestBuilder<TExtranetServiceRequest, TExtranetServiceRequestBuilder>
		where TExtranetServiceRequest : ExtranetServiceRequest
		where TExtranetServiceRequestBuilder : ExtranetServiceRequestBuilder<TExtranetServiceRequest, TExtranetServiceRequestBuilder>
	{
		TExtranetServiceRequestBuilder _instance;

		public ExtranetServiceRequestBuilder()
		{
			// The cast throws InvalidCastException if a subclass names a different builder type as
			// its second argument.
			_instance = (TExtranetServiceRequestBuilder)this;
		}

		public abstract TExtranetServiceRequest Build();
	}
}
