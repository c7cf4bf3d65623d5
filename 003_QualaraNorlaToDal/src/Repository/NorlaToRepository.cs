using System.Linq;
using Qualara.NorlaTo.Dal.Dao;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed partial class NorlaToRepository
{
    /// <summary>
    /// Each view stays an unexecuted IQueryable, so callers compose filters that run in the
    /// database on enumeration.
    /// </summary>
    internal readonly IQueryable<QrCodeView> qrCodeView;

    /// <summary>
    /// The dbContext argument is accepted but never stored or used here, so the lifetime of the
    /// context behind these queries is governed by whoever built them; disposing it first would
    /// make later enumeration fail.
    /// </summary>
    internal NorlaToRepository(
        qualara_selectionContext dbContext,
        IQueryable<NorlaToView> selectionView,
        IQueryable<OemNumberView> oemNumberView,
        IQueryable<QrCodeView> qrCodeView,
        IQueryable<TranslationTextAttView> translationTextAttView,
        IQueryable<TranslationTextStdView> translationTextStdView,
        IQueryable<DatabaseHistoryView> databaseHistoryView)
    {
        this.selectionView = selectionView;
        this.oemNumberView = oemNumberView;
        this.qrCodeView = qrCodeView;
        this.translationTextAttView = translationTextAttView;
        this.translationTextStdView = translationTextStdView;
        this.databaseHistoryView = databaseHistoryView;
    }
}
