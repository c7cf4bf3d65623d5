using System.Net.Http.Headers;
using QUALARA.Mobile.App.Structures;
using QUALARA.Mobile.App.Subscription.Models;
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Represent a service for downloading DC Results information
/// </summary>
public interface IDCResults
{
    /// <summary>
    /// Gets the last refresh time.
    /// </summary>
    DateTime? LastRefreshTime { get; }

    /// <summary>
    /// Gets the qty dc results.
    /// </summary>
    int TotalQtyDcResults { get; }

    /// <summary>
    /// Gets or Sets the grouped dc selection items singleton used locally.
    /// </summary>
    /// <value>The grouped dc selection items singleton.</value>
    List<GroupedDCSelectionItems>? GroupedDCSelectionItemsSingleton { get; set; }

    /// <summary>
    /// dc results as an asynchronous operation.
    /// </summary>
    /// <param name="httpClientHandler">The HTTP client handler.</param>
    /// <returns><see cref="Task{List{GroupedDCSelectionItems}}"></see></returns>
    Task<List<GroupedDCSelectionItems>?> GetDcResults(HttpClientHandler httpClientHandler);
}
