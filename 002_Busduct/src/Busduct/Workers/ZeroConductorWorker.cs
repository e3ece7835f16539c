/*
 * Sets the zero-conductor side on every section and fitting of a busduct run found among the given
 * created element ids, all inside one Revit transaction. SetZeroConductor first calls
 * SortBusductCollection, which finds the start duct and gathers the run into _elements. It then
 * walks that list, and at each FamilyInstance SetRotationType works out from the neighbouring
 * ducts how the run turns: left, right, up or down. The turn and the inversion flags it leaves in
 * shared fields decide, for that element and those after it, which helper sets the side and
 * whether the left flag is passed negated. Runs whose first duct is rated below 801 use the
 * DuctLess800 helpers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Enum;
using DorvaLia.Busduct.Updaters.Busduct;
using DorvaLia.Busduct.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.Busduct.Workers
{
    public class ZeroConductorWorker
    {
        /// <summary>
        /// Ids of the elements created for the run; GetFirstDuct searches only among these.
        /// </summary>
        private readonly List<ElementId> _createdElements;
        private readonly Document _document;
        /// <summary>
        /// SetParameter copies the values of these parameters onto an element.
        /// </summary>
        private readonly List<Parameter> _parameters;
        /// <summary>
        /// The run as gathered by SortBusductCollection; the main loop and GetNextDuct index into
        /// it.
        /// </summary>
        private List<Element> _elements;
        /// <summary>
        /// Persists across elements: while true, horizontal side setting passes !_isLeft. The
        /// rotation handlers set or clear it at the fitting that ends a vertical run.
        /// </summary>
        private bool _isInverseDuct;
        /// <summary>
        /// Applies to a single element: a rotation handler may set it at a fitting, the side helper
        /// for that same element receives it, and the loop clears it right after.
        /// </summary>
        private bool _isInverseFamily;
        /// <summary>
        /// Left flag from the initial section's orientation; it stays true when no initial section
        /// or orientation parameter is found.
        /// </summary>
        private bool _isLeft;
        /// <summary>
        /// True when a level duct runs toward smaller X or Y; after a vertical run it swaps Left
        /// and Right.
        /// </summary>
        private bool _isBack;
        /// <summary>
        /// Whether the duct before the current fitting stands on edge (Height greater than Width);
        /// it picks the edge or flat handler when a vertical run ends.
        /// </summary>
        private bool _isEdge;
        /// <summary>
        /// Duct just before the fitting where the run started going up or down; passed to
        /// RotationTypeUtils when that vertical run ends.
        /// </summary>
        private Duct _preRotationDuct;
        /// <summary>
        /// The turn found at the last fitting; it stays in force for the elements that follow until
        /// the next fitting changes it.
        /// </summary>
        private RotationType _rotationType;
        /// <summary>
        /// Fixed for the whole run from its first duct.
        /// </summary>
        private bool _ductLess800;

        /// <summary>
        /// Starts with the left side, edge orientation, no inversion and no rotation; _isLeft is
        /// replaced only when both the initial busduct section and its orientation parameter are
        /// found. The id list is stored as the same reference the caller passed.
        /// </summary>
        public ZeroConductorWorker(Document document, Duct templateDuct, List<ElementId> createdElementIds)
        {
            _isLeft = true;
            _isEdge = true;
            _document = document;
            _isInverseDuct = false;
            _isInverseFamily = false;
            _elements = new List<Element>();
            _rotationType = RotationType.None;
            _parameters = new List<Parameter>();
            _createdElements = createdElementIds;

            var busductInit = BusductUpdaterHelper.GetInitialBusductSection(_document);

            if (busductInit != null)
            {
                var orientationBusduct = ChangeFamilyUtils.GetOrientationBusductParameterForInitialSection(busductInit);

                if (orientationBusduct != null)
                {
                    _isLeft = orientationBusduct.IsLeftSideColored;
                }
            }
        }

        /// <summary>
        /// SortBusductCollection must run first, since it sets _elements, _isEdge and _isBack that
        /// the loop reads. All side changes are then made in one transaction and committed
        /// together.
        /// </summary>
        public void SetZeroConductor()
        {
            SortBusductCollection();

            using (var transaction = new Transaction(_document))
            {
                transaction.Start("Установка стороны нулевого проводника");

                // First throws if the run holds no duct; this duct's rating picks the helper
                // family for every element.
                Duct duct = _elements.OfType<Duct>().First();
                _ductLess800 = IsLess800Duct(duct);

                for (var index = 0; index < _elements.Count; index++)
                {
                    var element = _elements[index];

                    // At a fitting, the nearest duct before it and the nearest duct after it are
                    // compared. With elements [D0, F1, D2] at index 1, the backward search stops
                    // at index 0 and returns D0, and the forward search returns D2.
                    if (element is FamilyInstance)
                    {
                        var firstDuct = GetNextDuct(index, false);
                        var secondDuct = GetNextDuct(index);
                        SetRotationType(firstDuct, secondDuct);
                    }

                    // For a duct, _isBack is refreshed only when its ends are level after rounding
                    // to three decimals; sloped or vertical ducts keep the previous value, which
                    // the next fitting's SetRotationType reads.
                    if (element is Duct currentDuct)
                    {
                        var currentDuctLocation = (LocationCurve)currentDuct.Location;

                        var startPoint = currentDuctLocation.Curve.GetEndPoint(0);
                        var ductStartPoint = new XYZ(Math.Round(startPoint.X, 3), Math.Round(startPoint.Y, 3), Math.Round(startPoint.Z, 3));
                        
                        var endPoint = currentDuctLocation.Curve.GetEndPoint(1);
                        var ductEndPoint = new XYZ(Math.Round(endPoint.X, 3), Math.Round(endPoint.Y, 3), Math.Round(endPoint.Z, 3));

                        if (Math.Abs(ductStartPoint.Z - ductEndPoint.Z) < 0.001)
                        {
                            _isBack = ductStartPoint.X > ductEndPoint.X || ductStartPoint.Y > ductEndPoint.Y;
                        }
                    }

                    // During a vertical run every element, fitting or duct, goes to the vertical
                    // helpers with the current turn and both inversion flags, and the horizontal
                    // branch is skipped.
                    if (_rotationType == RotationType.Up || _rotationType == RotationType.Down)
                    {
                        if (_ductLess800)
                        {
                            DuctLess800VerticalRotationUtils.SetZeroConductorSide(_document, element, _isLeft, _rotationType,
                                _isInverseDuct, _isInverseFamily);
                        }
                        else
                        {
                            VerticalRotationUtils.SetZeroConductorSide(_document, element, _isLeft, _rotationType,
                                _isInverseDuct, _isInverseFamily);
                        }

                        // Cleared so that an inversion set at one fitting reaches only that
                        // element.
                        _isInverseFamily = false;

                        continue;
                    }

                    // While the run is inverted, the left flag is passed negated, so the zero
                    // conductor goes to the opposite side.
                    if (_isInverseDuct)
                    {
                        if (_ductLess800)
                        {
                            DuctLess800HorizontalRotationUtils.SetHorizontalZeroConductorSide(_document, element, !_isLeft, _rotationType,
                                _isInverseFamily);
                        }
                        else
                        {
                            HorizontalRotationUtils.SetHorizontalZeroConductorSide(_document, element, !_isLeft, _rotationType,
                                _isInverseFamily);
                        }
                    }
                    else
                    {
                        if (_ductLess800)
                        {
                            DuctLess800HorizontalRotationUtils.SetHorizontalZeroConductorSide(_document, element, _isLeft, _rotationType,
                                _isInverseFamily);
                        }
                        else
                        {
                            HorizontalRotationUtils.SetHorizontalZeroConductorSide(_document, element, _isLeft, _rotationType,
                                _isInverseFamily);
                        }
                    }

                    _isInverseFamily = false;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Метод определяет первую секцию шинопровода
        /// </summary>
        private Duct GetFirstDuct()
        {
            // Only ducts among the created ids are considered, and ducts with an end at the model
            // origin are dropped before the search.
            var ducts = new FilteredElementCollector(_document, _createdElements)
                .OfClass(typeof(Duct));

            var list = ducts.OfType<Duct>().ToList();
            list.RemoveAll(busduct =>
            {
                var ductLocation = (LocationCurve) busduct.Location;
                var curve = ductLocation.Curve;

                return curve.GetEndPoint(0).IsAlmostEqualTo(XYZ.Zero) || curve.GetEndPoint(1).IsAlmostEqualTo(XYZ.Zero);
            });

            // The start duct is the first, in collector order, whose first connector lies at its
            // curve's start point. Ducts without such a connector are skipped, and null is
            // returned when none matches.
            foreach (Duct duct in list)
            {
                var firstConnector = ZeroConductorUtils.GetFirstConnector(duct);

                if (firstConnector is null)
                    continue;

                var ductLocation = (LocationCurve) duct.Location;
                var originPointFirstDuct = ductLocation.Curve.GetEndPoint(0);
                var isInitialDuctOrigin = firstConnector.Origin.IsAlmostEqualTo(originPointFirstDuct);

                if (!isInitialDuctOrigin)
                    continue;

                return duct;
            }

            return null;
        }

        /// <summary>
        /// Walks from index forward (isNext) or backward to the first Duct, checking the start
        /// position itself first. The loop needs index above zero and inside the list, so a search
        /// from index 0, one that reaches index 0 going back, or one that runs past the end returns
        /// _elements[0] cast to Duct.
        /// </summary>
        private Duct GetNextDuct(int index, bool isNext = true)
        {
            while (index > 0 && index < _elements.Count)
            {
                if (_elements[index] is Duct duct)
                    return duct;

                if (isNext)
                    index++;
                else
                    index--;
            }

            return (Duct)_elements[0];
        }

        /// <summary>
        /// Each stored parameter's value is turned into a string by
        /// BusductParametersUtils.GetStringByType and written to the parameter with the same
        /// definition on the element. When get_Parameter finds none, the parameter is looked up by
        /// the definition's name instead.
        /// </summary>
        private void SetParameter(Element element)
        {
            foreach (Parameter param in _parameters)
            {
                var value = BusductParametersUtils.GetStringByType(param);
                var paramToCheck = element.get_Parameter(param.Definition);

                if (paramToCheck != null)
                {
                    paramToCheck.Set(value);
                }
                else
                {
                    Parameter instanceParam = element.LookupParameter(param.Definition.Name);
                    instanceParam.Set(value);
                }
            }
        }

        /// <summary>
        /// Classifies the turn at a fitting from the duct before it (firstDuct) and the duct after
        /// it (secondDuct), using end points rounded to three decimals. Different end heights
        /// either end a pending vertical run or start one; equal heights give a horizontal turn
        /// from the sign of a plan cross product.
        /// </summary>
        private void SetRotationType(Duct firstDuct, Duct secondDuct)
        {
            var firstDuctLocation = (LocationCurve)firstDuct.Location;

            var originalFirstDuctStartPoint = firstDuctLocation.Curve.GetEndPoint(0);
            var firstDuctStartPoint = new XYZ(Math.Round(originalFirstDuctStartPoint.X, 3), Math.Round(originalFirstDuctStartPoint.Y, 3), Math.Round(originalFirstDuctStartPoint.Z, 3));
            var originalFirstDuctEndPoint = firstDuctLocation.Curve.GetEndPoint(1);
            var firstDuctEndPoint = new XYZ(Math.Round(originalFirstDuctEndPoint.X, 3), Math.Round(originalFirstDuctEndPoint.Y, 3), Math.Round(originalFirstDuctEndPoint.Z, 3));
            
            var secondDuctLocation = (LocationCurve)secondDuct.Location;
            var originalSecondDuctStartPoint = secondDuctLocation.Curve.GetEndPoint(0);
            var secondDuctStartPoint = new XYZ(Math.Round(originalSecondDuctStartPoint.X, 3), Math.Round(originalSecondDuctStartPoint.Y, 3), Math.Round(originalSecondDuctStartPoint.Z, 3));
            var originalSecondDuctEndPoint = secondDuctLocation.Curve.GetEndPoint(1);
            var secondDuctEndPoint = new XYZ(Math.Round(originalSecondDuctEndPoint.X, 3), Math.Round(originalSecondDuctEndPoint.Y, 3), Math.Round(originalSecondDuctEndPoint.Z, 3));

            // The end heights of the two ducts are compared with a 0.001 tolerance.
            if (Math.Abs(firstDuctEndPoint.Z - secondDuctEndPoint.Z) > 0.001)
            {
                // A pending Up means this fitting ends the rising run. The state goes back to
                // None, the direction taken after the vertical part is computed from the duct
                // before the rise, and the edge or flat handler updates the inversion flags.
                if (_rotationType == RotationType.Up)
                {
                    _rotationType = RotationType.None;
                    var rotationType = RotationTypeUtils.SetRotationTypeAfterVerticalRotation(_preRotationDuct,
                        firstDuctStartPoint, firstDuctEndPoint, secondDuctStartPoint, secondDuctEndPoint, false, false);

                    // For a run heading toward smaller X or Y, Left and Right swap; other values
                    // pass through unchanged.
                    if (_isBack)
                    {
                        switch (rotationType)
                        {
                            case RotationType.Right:
                                rotationType = RotationType.Left;
                                break;
                            case RotationType.Left:
                                rotationType = RotationType.Right;
                                break;
                        }
                    }

                    if (_isEdge)
                    {
                        SetUpRotationTypeWithEdgeDuct(firstDuct, rotationType);
                        // _isEdge is taken from the duct after the fitting, so the next vertical
                        // turn uses that duct's orientation.
                        _isEdge = secondDuct.Height > secondDuct.Width;
                        return;
                    }

                    SetUpRotationTypeWithoutEdgeDuct(firstDuct, rotationType);
                    _isEdge = secondDuct.Height > secondDuct.Width;
                    return;
                }

                if (_rotationType == RotationType.Down)
                {
                    _rotationType = RotationType.None;
                    // Unlike the Up case, the Down case passes true and the current _isInverseDuct
                    // to RotationTypeUtils.
                    var rotationType = RotationTypeUtils.SetRotationTypeAfterVerticalRotation(_preRotationDuct,
                        firstDuctStartPoint, firstDuctEndPoint, secondDuctStartPoint, secondDuctEndPoint, true, _isInverseDuct);

                    if (_isBack)
                    {
                        switch (rotationType)
                        {
                            case RotationType.Right:
                                rotationType = RotationType.Left;
                                break;
                            case RotationType.Left:
                                rotationType = RotationType.Right;
                                break;
                        }
                    }

                    if (_isEdge)
                    {
                        SetDownRotationTypeWithEdgeDuct(firstDuct, rotationType);
                        _isEdge = secondDuct.Height > secondDuct.Width;
                        return;
                    }

                    SetDownRotationTypeWithoutEdgeDuct(firstDuct, rotationType);
                    _isEdge = secondDuct.Height > secondDuct.Width;
                    return;
                }

                // No vertical run is pending: a lower first end starts an Up run and a higher one
                // starts a Down run, and the duct before the fitting is kept for when that run
                // ends.
                if (Math.Round(firstDuctEndPoint.Z, 3) < Math.Round(secondDuctEndPoint.Z, 3))
                {
                    _rotationType = RotationType.Up;
                    _preRotationDuct = firstDuct;

                    return;
                }

                if (Math.Round(firstDuctEndPoint.Z, 3) > Math.Round(secondDuctEndPoint.Z, 3))
                {
                    _rotationType = RotationType.Down;
                    _preRotationDuct = firstDuct;

                    return;
                }
            }

            // Z component of the cross product of firstStart→firstEnd and firstStart→secondEnd in
            // plan. With the first duct running (0,0)→(1,0) and the second ending at (1,1), the
            // result is 1·1 − 1·0 = 1, which is positive, so Left. Ending at (1,−1) gives −1, so
            // Right. Zero means the points are collinear and gives None.
            var crossProduct = (firstDuctEndPoint.X - firstDuctStartPoint.X) * (secondDuctEndPoint.Y - firstDuctStartPoint.Y) -
                         (secondDuctEndPoint.X - firstDuctStartPoint.X) * (firstDuctEndPoint.Y - firstDuctStartPoint.Y);

            if (crossProduct < 0)
            {
                _rotationType = RotationType.Right;
            }
            else if (crossProduct > 0)
            {
                _rotationType = RotationType.Left;
            }
            else
                _rotationType = RotationType.None;
        }

        /// <summary>
        /// Handles leaving a rising run when the duct before the fitting stands on edge. For Right
        /// or Back it resets that duct's side through VerticalRotationUtils with no rotation,
        /// passing _isLeft when already inverted and !_isLeft otherwise. Then it updates the flags:
        /// an inverted run becomes normal on Back or Left; a normal run gets a one-element family
        /// inversion on Left or Right and becomes inverted on Left or Back.
        /// </summary>
        private void SetUpRotationTypeWithEdgeDuct(Duct duct, RotationType rotationType)
        {
            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                    VerticalRotationUtils.SetZeroConductorSide(_document, duct, _isLeft, RotationType.None, false, false);
            }
            else
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                    VerticalRotationUtils.SetZeroConductorSide(_document, duct, !_isLeft, RotationType.None, false, false);
            }

            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Back || rotationType == RotationType.Left)
                    _isInverseDuct = false;
            }
            else
            {
                if (rotationType == RotationType.Left || rotationType == RotationType.Right)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Left || rotationType == RotationType.Back)
                    _isInverseDuct = true;
            }
        }

        /// <summary>
        /// Flat duct leaving a rising run: Right or Forward resets the duct's side with the helper
        /// chosen by _ductLess800. Forward or Back sets the one-element family inversion in both
        /// states. Right or Back clears _isInverseDuct when it is set and sets it when it is clear.
        /// </summary>
        private void SetUpRotationTypeWithoutEdgeDuct(Duct duct, RotationType rotationType)
        {
            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Forward)
                {
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
                }
            }
            else
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Forward)
                {
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
                }
            }

            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Back || rotationType == RotationType.Forward)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                    _isInverseDuct = false;
            }
            else
            {
                if (rotationType == RotationType.Forward || rotationType == RotationType.Back)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                    _isInverseDuct = true;
            }
        }

        /// <summary>
        /// Edge duct leaving a falling run: an inverted run resets the duct on Right or Back with
        /// _isLeft, and a normal one resets it on Left or Back with !_isLeft. Forward or Back sets
        /// the family inversion either way. An inverted run clears _isInverseDuct on Left or Back,
        /// and a normal one sets it on Right or Back.
        /// </summary>
        private void SetDownRotationTypeWithEdgeDuct(Duct duct, RotationType rotationType)
        {
            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                {
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
                }
            }
            else
            {
                if (rotationType == RotationType.Left || rotationType == RotationType.Back)
                {
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
                }
            }

            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Back || rotationType == RotationType.Forward)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Left || rotationType == RotationType.Back)
                    _isInverseDuct = false;
            }
            else
            {
                if (rotationType == RotationType.Forward || rotationType == RotationType.Back)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Right || rotationType == RotationType.Back)
                    _isInverseDuct = true;
            }
        }

        /// <summary>
        /// Flat duct leaving a falling run: an inverted run resets the duct on Right or Forward
        /// with _isLeft, and a normal one resets it on Left or Forward with !_isLeft. Left or Right
        /// sets the family inversion either way. An inverted run clears _isInverseDuct on Back or
        /// Right, and a normal one sets it on Left or Back.
        /// </summary>
        private void SetDownRotationTypeWithoutEdgeDuct(Duct duct, RotationType rotationType)
        {
            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Forward)
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, _isLeft, false);
                    }
            }
            else
            {
                if (rotationType == RotationType.Left || rotationType == RotationType.Forward)
                    if (_ductLess800)
                    {
                        DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
                    else
                    {
                        VerticalRotationUtils.SetDuctZeroConductorSide(_document, duct, !_isLeft, false);
                    }
            }

            if (_isInverseDuct)
            {
                if (rotationType == RotationType.Left || rotationType == RotationType.Right)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Back || rotationType == RotationType.Right)
                    _isInverseDuct = false;
            }
            else
            {
                if (rotationType == RotationType.Right || rotationType == RotationType.Left)
                    _isInverseFamily = true;

                if (rotationType == RotationType.Left || rotationType == RotationType.Back)
                    _isInverseDuct = true;
            }
        }

        /// <summary>
        /// Seeds the traversal state from the start duct: _isEdge comes from Height greater than
        /// Width, and _isBack from its rounded end points. For example, start (5,0,0) and end
        /// (2,0,0) give true because 5 &gt; 2. CollectBusductSectionsWorker then gathers the run
        /// from that duct, and Distinct drops repeated entries.
        /// </summary>
        private void SortBusductCollection()
        {
            var firstDuct = GetFirstDuct();
            _isEdge = firstDuct.Height > firstDuct.Width;
            var firstDuctLocation = (LocationCurve)firstDuct.Location;

            var originalStartPoint = firstDuctLocation.Curve.GetEndPoint(0);
            var startPoint = new XYZ(Math.Round(originalStartPoint.X, 3), Math.Round(originalStartPoint.Y, 3), Math.Round(originalStartPoint.Z, 3));

            var originalEndPoint = firstDuctLocation.Curve.GetEndPoint(1);
            var endPoint = new XYZ(Math.Round(originalEndPoint.X, 3), Math.Round(originalEndPoint.Y, 3), Math.Round(originalEndPoint.Z, 3));

            _isBack = startPoint.X > endPoint.X || startPoint.Y > endPoint.Y;

            var ductWorker = new CollectBusductSectionsWorker(firstDuct);
            var ducts = ductWorker.GetBusductSections();
            _elements = ducts.Distinct().ToList();
        }

        /// <summary>
        /// Reads the synonix_ток parameter as a double. A missing parameter gives false, and any
        /// value below 801 gives true, so a rating of 800 counts as small and 1000 does not.
        /// </summary>
        private static bool IsLess800Duct(Duct duct)
        {
            var currentAmper = duct.LookupParameter("synonix_ток")?.AsDouble();

            return currentAmper != null && currentAmper < 801;
        }
    }
}
