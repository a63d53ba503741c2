/*
 * Stores a grid cell's row and column, an ECMParameter, and two parallel lists of sampled values
 * and their times. It averages the values while leaving zeros out. Both lists are filled by
 * AddDataValue and emptied by ClearDataValues.
 */
using System.Collections.Generic;



using FENNORIO.Parameters;



namespace FENNORIO.TestConfigurator

{
    class TableCell

    {

        /// <summary>
        /// Row and column start at -1 until a caller sets them.
        /// </summary>
        private int _rowNumber = -1;



        public int RowNumber

        {

            get { return _rowNumber; }

            set { _rowNumber = value; }

        }

        private int _colNumber = -1;



        public int ColNumber

        {

            get { return _colNumber; }

            set { _colNumber = value; }

        }



        public TableCell()

        {

            

        }



        private ECMParameter _parameter = null;



        public ECMParameter Parameter

        {

            get { return _parameter; }

            set { _parameter = value; }

        }



        /// <summary>
        /// Clears both lists together so they stay the same length.
        /// </summary>
        public void ClearDataValues()

        {

            _dataValues.Clear();

            _timeValues.Clear();

        }



        /// <summary>
        /// Appends time and value as a pair, so index x in Time belongs to index x in DataValues.
        /// </summary>
        public void AddDataValue(double val,double time)

        {

            _timeValues.Add(time);

            _dataValues.Add(val); 

        }



        public int DataValueCount()

        {

            return _dataValues.Count;

        }



        List<double> _dataValues = new List<double>();

        List<double> _timeValues = new List<double>();



        public List<double> DataValues

        {

            get { return _dataValues; }

        }



        public List<double> Time

        {

            get { return _timeValues; }

        }



        //Stand alone subroutine to average our timeslice data

        public double AverageDataValues()

        {

            //Skip zero values in the average

            if (_dataValues.Count > 0)

            {

                double sum = 0;

                // The divisor drops by one for each zero value. For example, values 2, 0, 4 give a
                // sum of 6, a divisor of 2 and an average of 3.
                double divisor = _dataValues.Count;

                for (int x = 0;x < _dataValues.Count;x++)

                {

                    if (_dataValues[x] != 0)

                    {

                        sum += _dataValues[x];

                    }

                    else

                    {

                        divisor--;

                    }

                }



                // If every value is zero, the divisor reaches 0 and the method returns 0 instead
                // of dividing.
                if (divisor == 0) return 0;



                return sum/divisor;

            }

            // An empty list also averages to 0.
            return 0;

        }



    }

}
