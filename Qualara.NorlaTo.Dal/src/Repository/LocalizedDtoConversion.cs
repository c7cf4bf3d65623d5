/*
 * Turns data-layer rows for body styles, body style info, fuel types, rooftop types, vehicle types
 * and two translation-text views into DTOs whose description or text comes from the column that
 * matches one language. The language is fixed when the object is created, and each property reads
 * it inside its getter to pick one of several prebuilt lambdas. Four of the mappings come in two
 * shapes: an Expression that a LINQ query provider can translate, and a plain Func for objects
 * already in memory, with the same column choices in each pair. Each switch falls back to the
 * English column for a value it does not list. No state beyond the language is kept, so properties
 * can be read in any order and any number of times.
 */
using System.Linq.Expressions;
using Qualara.NorlaTo.Dal.Dao;

namespace Qualara.NorlaTo.Dal.Repository;

/// <summary>
/// Holds one Language passed in through the primary constructor. Nothing in the class reassigns it,
/// so every projection an instance hands out targets that same language for the instance's whole
/// life. A caller that must serve several languages needs one instance per language. The class
/// keeps no other state, so reading one property never affects what another returns.
/// </summary>
internal sealed class LocalizedDtoConversion(Language language)
{
    /// <summary>
    /// Projection from a BodyStyleType row to a BodyStyleDto. It copies Id and Style unchanged and
    /// fills LocalizedDescription from one language-specific Style column. Because it is an
    /// Expression, it can be passed to Queryable.Select, and a query provider then sees exactly
    /// which single localized column is read. ToBodyStyleDtoFunc gives the same mapping as an
    /// ordinary delegate.
    /// </summary>
    internal Expression<Func<BodyStyleType, BodyStyleDto>> ToBodyStyleDto
    {
        // Each read evaluates the switch again and, because the arms are lambdas converted to
        // Expression, builds a new expression tree every time. A caller that needs the projection
        // repeatedly can keep the returned value in a local instead of rereading the property.
        get
        {
            // The arm is chosen outside the lambda. A switch expression cannot appear inside an
            // expression tree, and choosing here leaves a tree that names only one localized
            // member. Example: an instance made with Language.German returns the arm that reads
            // StyleGer, so each row's LocalizedDescription is its StyleGer value. The discard arm
            // catches any value without its own arm, including a Language member added later, and
            // reads StyleEnu, the same mapping as the English arm. If the chosen column is null
            // for a row, LocalizedDescription is null; there is no per-row fallback to StyleEnu.
            return language switch
            {
                Language.Dutch => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleNld
                },
                Language.English => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEnu
                },
                Language.German => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleGer
                },
                Language.French => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleFra
                },
                Language.Spanish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEsp
                },
                Language.Portuguese => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StylePor
                },
                Language.Italian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleIta
                },
                Language.Polish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StylePol
                },
                Language.Czech => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleCze
                },
                Language.Swedish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleSwe
                },
                Language.Danish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleDan
                },
                Language.Norwegian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleNor
                },
                Language.Finnish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleFin
                },
                Language.Hungarian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHun
                },
                Language.Croatian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHrv
                },
                Language.Hebrew => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHeb
                },
                Language.Slovenian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleSlv
                },
                Language.Russian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleRus
                },
                Language.Arabic => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleAra
                },
                Language.Ukrainian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleUkr
                },
                _ => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEnu
                }
            };
        }
    }

    /// <summary>
    /// In-memory counterpart of ToBodyStyleDto, for BodyStyleType objects that are already loaded,
    /// for example with Enumerable.Select over a list. Its arms must stay column-for-column
    /// identical to the expression version. If only one of the two is edited, the same row gets a
    /// different description depending on whether it was projected inside the query or afterwards.
    /// </summary>
    internal Func<BodyStyleType, BodyStyleDto> ToBodyStyleDtoFunc
    {
        // The switch runs on every read and returns a delegate. None of the arms capture the
        // language or any other local, so the delegate depends only on the row it is given and can
        // be kept and reused.
        get
        {
            // Same arm table as the expression form, here built as ordinary code. Example:
            // Language.Hungarian picks the arm that reads StyleHun. A Language value cast from an
            // integer that matches no named member lands on the discard arm and reads StyleEnu.
            // Each row's getters are called directly, so whatever StyleHun returns, null included,
            // is stored unchanged.
            return language switch
            {
                Language.Dutch => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleNld
                },
                Language.English => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEnu
                },
                Language.German => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleGer
                },
                Language.French => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleFra
                },
                Language.Spanish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEsp
                },
                Language.Portuguese => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StylePor
                },
                Language.Italian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleIta
                },
                Language.Polish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StylePol
                },
                Language.Czech => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleCze
                },
                Language.Swedish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleSwe
                },
                Language.Danish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleDan
                },
                Language.Norwegian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleNor
                },
                Language.Finnish => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleFin
                },
                Language.Hungarian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHun
                },
                Language.Croatian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHrv
                },
                Language.Hebrew => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleHeb
                },
                Language.Slovenian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleSlv
                },
                Language.Russian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleRus
                },
                Language.Arabic => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleAra
                },
                Language.Ukrainian => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleUkr
                },
                _ => bodyStyle => new BodyStyleDto
                {
                    Id = bodyStyle.Id,
                    Style = bodyStyle.Style,
                    LocalizedDescription = bodyStyle.StyleEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from BodyStyleInfoType to BodyStyleInfoDto. The source's neutral value is in
    /// Info, but it is written into the DTO's Style property, so a consumer reading
    /// BodyStyleInfoDto.Style gets the Info value. LocalizedDescription comes from the matching
    /// Info column, for example InfoNld for Dutch. Any rename on either side has to be made here
    /// and in ToBodyStyleInfoDtoFunc together.
    /// </summary>
    internal Expression<Func<BodyStyleInfoType, BodyStyleInfoDto>> ToBodyStyleInfoDto
    {
        // As with the other expression properties, every read builds a fresh tree from the arm the
        // stored language selects. This class does not cache the tree.
        get
        {
            // Choosing the arm before the tree is built means a translated query reads only Id,
            // Info and one localized Info column. Example: with Language.Polish the projection
            // reads InfoPol. With Language.English, or with any value that has no named arm, it
            // reads InfoEnu. The English and discard arms are identical, so the results for
            // English would not change if the explicit English arm were removed.
            return language switch
            {
                Language.Dutch => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoNld
                },
                Language.English => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEnu
                },
                Language.German => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoGer
                },
                Language.French => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoFra
                },
                Language.Spanish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEsp
                },
                Language.Portuguese => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoPor
                },
                Language.Italian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoIta
                },
                Language.Polish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoPol
                },
                Language.Czech => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoCze
                },
                Language.Swedish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoSwe
                },
                Language.Danish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoDan
                },
                Language.Norwegian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoNor
                },
                Language.Finnish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoFin
                },
                Language.Hungarian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHun
                },
                Language.Croatian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHrv
                },
                Language.Hebrew => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHeb
                },
                Language.Slovenian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoSlv
                },
                Language.Russian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoRus
                },
                Language.Arabic => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoAra
                },
                Language.Ukrainian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoUkr
                },
                _ => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEnu
                }
            };
        }
    }

    /// <summary>
    /// Delegate form of the body style info mapping, for objects already in memory. It maps Info
    /// into Style in the same way as ToBodyStyleInfoDto, and its per-language column choices must
    /// match that property arm by arm.
    /// </summary>
    internal Func<BodyStyleInfoType, BodyStyleInfoDto> ToBodyStyleInfoDtoFunc
    {
        // Evaluates the switch on each read. Because nothing in this class changes the stored
        // language, repeated reads on one instance always pick the same arm.
        get
        {
            // Example: Language.Arabic selects the arm that reads InfoAra. Each arm reads three
            // members of its argument and builds one DTO, so the work per row is constant. A null
            // InfoAra is copied through as null and is not replaced by InfoEnu.
            return language switch
            {
                Language.Dutch => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoNld
                },
                Language.English => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEnu
                },
                Language.German => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoGer
                },
                Language.French => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoFra
                },
                Language.Spanish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEsp
                },
                Language.Portuguese => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoPor
                },
                Language.Italian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoIta
                },
                Language.Polish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoPol
                },
                Language.Czech => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoCze
                },
                Language.Swedish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoSwe
                },
                Language.Danish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoDan
                },
                Language.Norwegian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoNor
                },
                Language.Finnish => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoFin
                },
                Language.Hungarian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHun
                },
                Language.Croatian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHrv
                },
                Language.Hebrew => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoHeb
                },
                Language.Slovenian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoSlv
                },
                Language.Russian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoRus
                },
                Language.Arabic => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoAra
                },
                Language.Ukrainian => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoUkr
                },
                _ => bodyStyleInfo => new BodyStyleInfoDto
                {
                    Id = bodyStyleInfo.Id,
                    Style = bodyStyleInfo.Info,
                    LocalizedDescription = bodyStyleInfo.InfoEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from FuelType to FuelTypeDto. Id and the neutral Type are copied, and
    /// LocalizedDescription comes from the Type column for the instance's language. Only the
    /// expression shape exists for fuel types in this class. Code that needs the mapping for
    /// objects already in memory can call Compile() on the returned expression, which turns the
    /// tree into a delegate at the cost of one compilation per call.
    /// </summary>
    internal Expression<Func<FuelType, FuelTypeDto>> ToFuelTypeDto
    {
        // Builds the tree on each read. A caller that compiles it should keep the compiled
        // delegate rather than read and compile again for every row.
        get
        {
            // Example: Language.Finnish yields the arm that reads TypeFin, so a FuelType row's Id
            // and Type pass through and its TypeFin value becomes LocalizedDescription. Any value
            // outside the named arms, including a Language member with no case, reads TypeEnu.
            // Adding a language therefore needs a new arm here and in every other switch in this
            // class; without it, that language shows the English text with no error.
            return language switch
            {
                Language.Dutch => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeNld
                },
                Language.English => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeEnu
                },
                Language.German => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeGer
                },
                Language.French => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeFra
                },
                Language.Spanish => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeEsp
                },
                Language.Portuguese => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypePor
                },
                Language.Italian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeIta
                },
                Language.Polish => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypePol
                },
                Language.Czech => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeCze
                },
                Language.Swedish => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeSwe
                },
                Language.Danish => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeDan
                },
                Language.Norwegian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeNor
                },
                Language.Finnish => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeFin
                },
                Language.Hungarian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeHun
                },
                Language.Croatian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeHrv
                },
                Language.Hebrew => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeHeb
                },
                Language.Slovenian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeSlv
                },
                Language.Russian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeRus
                },
                Language.Arabic => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeAra
                },
                Language.Ukrainian => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeUkr
                },
                _ => fuelType => new FuelTypeDto
                {
                    Id = fuelType.Id,
                    Type = fuelType.Type,
                    LocalizedDescription = fuelType.TypeEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from RooftopType to RooftopTypeDto. Unlike the body style mapping, this DTO keeps
    /// the neutral value in a property named Info. The localized text goes to LocalizedDescription
    /// from the matching Info column, such as InfoIta for Italian.
    /// </summary>
    internal Expression<Func<RooftopType, RooftopTypeDto>> ToRooftopTypeDto
    {
        // Selects and builds the projection when it is read. An instance constructed once can
        // therefore supply this projection to any number of queries, and each read produces its
        // own tree.
        get
        {
            // Example: an instance for Language.Croatian returns the arm that reads InfoHrv, and
            // one for Language.Slovenian returns the arm that reads InfoSlv. Because the switch is
            // outside the lambda, a query built from either tree reads only Id, Info and that one
            // column. The discard arm falls back to InfoEnu, which is identical to the English
            // arm.
            return language switch
            {
                Language.Dutch => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoNld
                },
                Language.English => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEnu
                },
                Language.German => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoGer
                },
                Language.French => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoFra
                },
                Language.Spanish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEsp
                },
                Language.Portuguese => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoPor
                },
                Language.Italian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoIta
                },
                Language.Polish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoPol
                },
                Language.Czech => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoCze
                },
                Language.Swedish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoSwe
                },
                Language.Danish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoDan
                },
                Language.Norwegian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoNor
                },
                Language.Finnish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoFin
                },
                Language.Hungarian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHun
                },
                Language.Croatian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHrv
                },
                Language.Hebrew => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHeb
                },
                Language.Slovenian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoSlv
                },
                Language.Russian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoRus
                },
                Language.Arabic => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoAra
                },
                Language.Ukrainian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoUkr
                },
                _ => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEnu
                }
            };
        }
    }

    /// <summary>
    /// Delegate twin of ToRooftopTypeDto, for RooftopType objects that are already materialized.
    /// Both properties list the same languages in the same order with the same columns. After an
    /// edit, comparing the two arm by arm is the quickest way to confirm they still agree.
    /// </summary>
    internal Func<RooftopType, RooftopTypeDto> ToRooftopTypeDtoFunc
    {
        // Each read evaluates the switch. The returned delegate reads only its argument, so it may
        // be stored and reused across many rows.
        get
        {
            // Example: Language.Russian picks the arm that reads InfoRus. Applied to a
            // RooftopType, it yields a DTO whose Id and Info match the source and whose
            // LocalizedDescription is the InfoRus value as stored. The discard arm returns the
            // InfoEnu mapping for any other value.
            return language switch
            {
                Language.Dutch => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoNld
                },
                Language.English => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEnu
                },
                Language.German => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoGer
                },
                Language.French => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoFra
                },
                Language.Spanish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEsp
                },
                Language.Portuguese => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoPor
                },
                Language.Italian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoIta
                },
                Language.Polish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoPol
                },
                Language.Czech => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoCze
                },
                Language.Swedish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoSwe
                },
                Language.Danish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoDan
                },
                Language.Norwegian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoNor
                },
                Language.Finnish => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoFin
                },
                Language.Hungarian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHun
                },
                Language.Croatian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHrv
                },
                Language.Hebrew => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoHeb
                },
                Language.Slovenian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoSlv
                },
                Language.Russian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoRus
                },
                Language.Arabic => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoAra
                },
                Language.Ukrainian => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoUkr
                },
                _ => rooftopType => new RooftopTypeDto
                {
                    Id = rooftopType.Id,
                    Info = rooftopType.Info,
                    LocalizedDescription = rooftopType.InfoEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from VehicleTypeInfo to Dto.VehicleTypeDto. The DTO's Id is filled from the
    /// source's VehicleType member, not from a member named Id. Changing that source key means
    /// editing this property and its Func twin together. Type is copied unchanged, and
    /// LocalizedDescription comes from the language's Type column.
    /// </summary>
    internal Expression<Func<VehicleTypeInfo, Dto.VehicleTypeDto>> ToVehicleTypeDto
    {
        // Builds a new expression tree on every read. The stored language is the only input to the
        // choice of arm.
        get
        {
            // Example: Language.Swedish returns the arm that reads TypeSwe, Language.Danish the
            // arm that reads TypeDan, and Language.Norwegian the arm that reads TypeNor. Each arm
            // is a separate lambda, so a query provider translating the tree never sees the other
            // localized columns. Unmatched values get the TypeEnu mapping.
            return language switch
            {
                Language.Dutch => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeNld
                },
                Language.English => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEnu
                },
                Language.German => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeGer
                },
                Language.French => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeFra
                },
                Language.Spanish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEsp
                },
                Language.Portuguese => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypePor
                },
                Language.Italian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeIta
                },
                Language.Polish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypePol
                },
                Language.Czech => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeCze
                },
                Language.Swedish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeSwe
                },
                Language.Danish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeDan
                },
                Language.Norwegian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeNor
                },
                Language.Finnish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeFin
                },
                Language.Hungarian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHun
                },
                Language.Croatian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHrv
                },
                Language.Hebrew => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHeb
                },
                Language.Slovenian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeSlv
                },
                Language.Russian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeRus
                },
                Language.Arabic => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeAra
                },
                Language.Ukrainian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeUkr
                },
                _ => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEnu
                }
            };
        }
    }

    /// <summary>
    /// In-memory form of the vehicle type projection. Like the expression form, it takes Id from
    /// VehicleType. The two must agree arm by arm, or one row would map differently depending on
    /// which property a caller uses.
    /// </summary>
    internal Func<VehicleTypeInfo, Dto.VehicleTypeDto> ToVehicleTypeDtoFunc
    {
        // Evaluates the switch on each read. It returns a delegate that does nothing beyond
        // reading three members of the source and building the DTO.
        get
        {
            // Example: Language.Hebrew picks the arm that reads TypeHeb, and Language.Portuguese
            // the arm that reads TypePor. A Language value with no arm, such as one cast from an
            // out-of-range integer, takes the discard arm and reads TypeEnu, giving the same DTO
            // as Language.English.
            return language switch
            {
                Language.Dutch => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeNld
                },
                Language.English => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEnu
                },
                Language.German => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeGer
                },
                Language.French => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeFra
                },
                Language.Spanish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEsp
                },
                Language.Portuguese => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypePor
                },
                Language.Italian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeIta
                },
                Language.Polish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypePol
                },
                Language.Czech => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeCze
                },
                Language.Swedish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeSwe
                },
                Language.Danish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeDan
                },
                Language.Norwegian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeNor
                },
                Language.Finnish => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeFin
                },
                Language.Hungarian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHun
                },
                Language.Croatian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHrv
                },
                Language.Hebrew => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeHeb
                },
                Language.Slovenian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeSlv
                },
                Language.Russian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeRus
                },
                Language.Arabic => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeAra
                },
                Language.Ukrainian => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeUkr
                },
                _ => vehicleType => new Dto.VehicleTypeDto
                {
                    Id = vehicleType.VehicleType,
                    Type = vehicleType.Type,
                    LocalizedDescription = vehicleType.TypeEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from TranslationTextAttView rows to AttTextDto. Only two members are set: Id, and
    /// Text from the language's translation column. No neutral text is carried alongside, so a null
    /// translation leaves Text null with nothing else in the DTO to show instead.
    /// </summary>
    internal Expression<Func<TranslationTextAttView, AttTextDto>> ToAttTextDto
    {
        // Like the other expression properties, this builds the tree on each read from the stored
        // language.
        get
        {
            // Example: Language.Czech gives the arm that copies TextCze into Text, so an
            // AttTextDto for a row holds only its Id and its TextCze value. The discard arm reads
            // TextEnu for any value not listed, which matches the English arm. A language added to
            // the other switches must be added here too; otherwise only its Att texts fall back to
            // TextEnu.
            return language switch
            {
                Language.Dutch => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextNld
                },
                Language.English => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextEnu
                },
                Language.German => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextGer
                },
                Language.French => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextFra
                },
                Language.Spanish => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextEsp
                },
                Language.Portuguese => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextPor
                },
                Language.Italian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextIta
                },
                Language.Polish => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextPol
                },
                Language.Czech => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextCze
                },
                Language.Swedish => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextSwe
                },
                Language.Danish => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextDan
                },
                Language.Norwegian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextNor
                },
                Language.Finnish => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextFin
                },
                Language.Hungarian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextHun
                },
                Language.Croatian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextHrv
                },
                Language.Hebrew => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextHeb
                },
                Language.Slovenian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextSlv
                },
                Language.Russian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextRus
                },
                Language.Arabic => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextAra
                },
                Language.Ukrainian => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextUkr
                },
                _ => attText => new AttTextDto
                {
                    Id = attText.Id,
                    Text = attText.TextEnu
                }
            };
        }
    }

    /// <summary>
    /// Projection from TranslationTextStdView to StdTextDto, shaped like the Att text mapping: Id
    /// plus one Text column chosen by language. The two text mappings should list the same
    /// languages. If a language appears in one switch and not the other, its Att texts come out
    /// translated while its Std texts come out in English, or the reverse.
    /// </summary>
    internal Expression<Func<TranslationTextStdView, StdTextDto>> ToStdTextDto
    {
        // Builds a fresh tree on each read. If the tree is compiled for in-memory use, the
        // compiled delegate should be kept rather than rebuilt for every row.
        get
        {
            // Example: Language.Spanish selects the arm that reads TextEsp, and Language.French
            // the arm that reads TextFra. Any unlisted value reads TextEnu. Because the choice is
            // made here and not inside the lambda, a query built on this tree selects only Id and
            // that single text column.
            return language switch
            {
                Language.Dutch => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextNld
                },
                Language.English => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextEnu
                },
                Language.German => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextGer
                },
                Language.French => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextFra
                },
                Language.Spanish => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextEsp
                },
                Language.Portuguese => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextPor
                },
                Language.Italian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextIta
                },
                Language.Polish => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextPol
                },
                Language.Czech => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextCze
                },
                Language.Swedish => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextSwe
                },
                Language.Danish => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextDan
                },
                Language.Norwegian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextNor
                },
                Language.Finnish => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextFin
                },
                Language.Hungarian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextHun
                },
                Language.Croatian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextHrv
                },
                Language.Hebrew => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextHeb
                },
                Language.Slovenian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextSlv
                },
                Language.Russian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextRus
                },
                Language.Arabic => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextAra
                },
                Language.Ukrainian => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextUkr
                },
                _ => stdText => new StdTextDto
                {
                    Id = stdText.Id,
                    Text = stdText.TextEnu
                }
            };
        }
    }
}
