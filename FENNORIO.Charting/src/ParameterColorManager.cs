/*
 * Assigns chart colors to parameter IDs from a fixed palette of ten, counting how many holders
 * share each parameter's color. RequestColor takes a color from the free pool or adds one to the
 * count. ReleaseColor lowers the count and puts the color back in the pool when the count reaches
 * zero. GetActiveColor only reads and changes no counts. Both overload pairs use one static map
 * keyed by the numeric ID, so an ECMParameter and an ECMParameterValues with the same ID share a
 * color. Each request needs a matching release before the pool can refill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FENNORIO.Parameters;
using FENNORIO.Logging;

namespace FENNORIO.Charting
{
    public static class ParameterColorManager
    {
        //Supplied color array
        private static readonly Color[] SERIES_COLORS = new Color[]
        {
            Color.FromArgb(148, 215,  82),  /* 1  Green */
            Color.FromArgb(  0, 182,  82),  /* 2  Dark Green */
            Color.FromArgb(  0, 182, 239),  /* 3  Light Blue */
            Color.FromArgb(  0, 117, 198),  /* 4  Deep Blue */
            Color.FromArgb(239,  21, 123),  /* 5  Magenta */
            Color.FromArgb(115,  53, 156),  /* 6  Purple */
            Color.FromArgb(222,  28,  43),  /* 7  Red */
            Color.FromArgb(122,  15,  24),  /* 8  Dark Red */
            Color.FromArgb(255, 165,   0),  /* 9  Orange */
            Color.FromArgb(  0,   0, 255),  /* 10 Blue */
             
        };

        /// <summary>
        /// The recorded color survives a count of zero, so a released parameter can get the same
        /// color back if it is still free.
        /// </summary>
        private class ParameterColorState
        {
            public Color Color;
            public int UseCount;
        }

        /// <summary>
        /// Starts with all ten palette colors in order. A released color is added at the end of the
        /// list, so colors never handed out are picked before reused ones.
        /// </summary>
        private static List<Color> _availableColors = new List<Color>(SERIES_COLORS);
        /// <summary>
        /// Entries are added on a parameter's first request and are never removed.
        /// </summary>
        private static Dictionary<long, ParameterColorState> _parameterMap = new Dictionary<long,ParameterColorState>();
        
        #region Public Methods
        
        /// <summary>
        /// Returns Transparent when the ID is null, unknown or fully released, which tells callers
        /// that no color is held.
        /// </summary>
        public static Color GetActiveColor(LogSettings.ECMParameterValues parameterValue)
        {
           if (parameterValue.paramID != null)
           {
              ParameterColorState state;
              if (_parameterMap.TryGetValue(Convert.ToInt64(parameterValue.paramID), out state))
              {
                 if (state.UseCount >= 1)
                 {
                    return state.Color;
                 }
              }
           }
            return (Color.Transparent);
        }

        public static Color GetActiveColor(ECMParameter parameter)
        {
            if (parameter != null)
            {
                ParameterColorState state;
                if (_parameterMap.TryGetValue(parameter.ParameterID, out state))
                {
                    if (state.UseCount >= 1)
                    {
                        return state.Color;
                    }
                }
            }
            return (Color.Transparent);
        }

        /// <summary>
        /// Worked example from a fresh start: A gets Green and B gets Dark Green. A second request
        /// for A returns Green with count 2. Once A is fully released, Green goes to the end of the
        /// pool. A's next request takes Green back, unless another ID has taken it, in which case A
        /// gets the first free color.
        /// </summary>
        public static Color RequestColor(LogSettings.ECMParameterValues parameterValue)
        {
           if (parameterValue.paramID != null)
           {
              Int64 paramID = Convert.ToInt64(parameterValue.paramID);
              ParameterColorState state;

              if (_parameterMap.TryGetValue(paramID, out state))
              {
                 if (state.UseCount >= 1)
                 {
                    ++state.UseCount;
                    return (state.Color);
                 }
                 else if (_availableColors.Contains(state.Color))
                 {
                    _availableColors.Remove(state.Color);
                    state.UseCount = 1;
                    return (state.Color);
                 }
              }
              else
              {
                 // This entry is created before the pool is checked, so when the pool is empty it
                 // stays in the map with count zero and no palette color.
                 state = new ParameterColorState();
                 _parameterMap[paramID] = state;
              }

              //Simply grab the first available
              if (_availableColors.Count >= 1)
              {
                 state.Color = _availableColors[0];
                 _availableColors.RemoveAt(0);
                 state.UseCount = 1;
                 return (state.Color);
              }
           }

           // Black is returned when all ten colors are held or the ID is null. It is not counted,
           // so no release is tracked for it.
           return (Color.Black);
        }

        public static Color RequestColor(ECMParameter parameter)
        {
            if (parameter != null)
            {
                ParameterColorState state;
                if (_parameterMap.TryGetValue(parameter.ParameterID, out state))
                {
                    if (state.UseCount >= 1)
                    {
                        ++state.UseCount;
                        return (state.Color);
                    }
                    else if (_availableColors.Contains(state.Color))
                    {
                        _availableColors.Remove(state.Color);
                        state.UseCount = 1;
                        return (state.Color);
                    }
                }
                else
                {
                    state = new ParameterColorState();
                    _parameterMap[parameter.ParameterID] = state;
                }

                //Simply grab the first available
                if (_availableColors.Count >= 1)
                {
                    state.Color = _availableColors[0];
                    _availableColors.RemoveAt(0);
                    state.UseCount = 1;
                    return (state.Color);
                }
            }

            return (Color.Black);
        }

        public static void ReleaseColor(LogSettings.ECMParameterValues parameterValue)
        {
           if (parameterValue.paramID != null)
           {
              ParameterColorState state;
              if (_parameterMap.TryGetValue(Convert.ToInt64(parameterValue.paramID), out state))
              {
                 // Extra releases stop at zero rather than going negative. A color goes back to
                 // the pool only if it is a palette color and not already free, so the pool never
                 // gets duplicates or an unset stub color.
                 if (--state.UseCount <= 0)
                 {
                    state.UseCount = 0;
                    if (!_availableColors.Contains(state.Color) && new List<Color>(SERIES_COLORS).Contains(state.Color))
                    {
                       _availableColors.Add(state.Color);
                    }
                 }
              }
           }
        }

        public static void ReleaseColor(ECMParameter parameter)
        {
            if (parameter != null)
            {
                ParameterColorState state;
                if (_parameterMap.TryGetValue(parameter.ParameterID, out state))
                {
                    if (--state.UseCount <= 0)
                    {
                        state.UseCount = 0;
                        if (!_availableColors.Contains(state.Color) && new List<Color>(SERIES_COLORS).Contains(state.Color))
                        {
                            _availableColors.Add(state.Color);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
