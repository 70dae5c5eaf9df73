/*
 * Ranks four model predictions against actual values to pick the best one. auto_comparison scores
 * each prediction matrix by Pearson correlation and by mean squared error against the actual
 * matrix, using the element-wise helpers below. It sorts each score array together with 1-based
 * model numbers (1 var, 2 bpnn, 3 svr, 4 knn). It returns the model number with the highest
 * correlation and reports both rankings through out parameters.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace AutoSelection
{
    public class Auto_Selection
    {
        public Auto_Selection()
        {            
        }
        public int auto_comparison(Matrix<double> act_OFS, Matrix<double> var_OFS, Matrix<double> bpnn_OFS, Matrix<double> svr_OFS, Matrix<double> knn_OFS, out double[] correlation2, out int[] index_array_corr2, out double[] MSE, out int[] index_array_mse)
        {

            int num_values = 4;

            int[] index_array = new int[num_values];

            for (int i = 0; i < num_values; i++)
            {
                index_array[i] = i + 1;
            }

            correlation2 = new double[num_values];

            correlation2[0] = correlation_fn(act_OFS, var_OFS);
            correlation2[1] = correlation_fn(act_OFS, bpnn_OFS);
            correlation2[2] = correlation_fn(act_OFS, svr_OFS);
            correlation2[3] = correlation_fn(act_OFS, knn_OFS);

            // Sorting the scores moves the model numbers with them, and reversing both gives
            // descending order. For correlations 0.9, 0.5, 0.7, 0.8 the ascending model numbers
            // are 2, 3, 4, 1, reversed to 1, 4, 3, 2, so 1 is returned.
            Array.Sort(correlation2, index_array);
            Array.Reverse(index_array);
            Array.Reverse(correlation2);

            // index_array_corr2 is the same array object as index_array, so the value returned
            // below is its first entry.
            index_array_corr2 = index_array;

            MSE = new double[num_values];

            MSE[0] = mse_fn(act_OFS, var_OFS);
            MSE[1] = mse_fn(act_OFS, bpnn_OFS);
            MSE[2] = mse_fn(act_OFS, svr_OFS);
            MSE[3] = mse_fn(act_OFS, knn_OFS);

            // Sorts ascending, so the lowest error comes first with its model number.
            index_array_mse = Enumerable.Range(1, num_values).ToArray();
            Array.Sort(MSE, index_array_mse);

            return index_array[0];
        }

        public double correlation_fn(Matrix<double> mat1, Matrix<double> mat2)
        {
            //code to calculate pearson's correlation
            mat1 = mat1 - this.mean2(mat1);
            mat2 = mat2 - this.mean2(mat2);

            // numerator is correlate
            //pointwise mult, sum

            double numerator = sum_fn(pointwise_mult(mat1, mat2));
            // If either matrix is constant, its centered sum of squares is zero, so the result is
            // NaN or infinite.
            double denominator = Math.Sqrt(sum_fn(pointwise_mult(mat1, mat1)) * sum_fn(pointwise_mult(mat2, mat2)));

            return numerator / denominator;
        }

        private double mse_fn(Matrix<double> mat1, Matrix<double> mat2)
        {
            Matrix<double> error = mat1 - mat2;
            return this.mean2(pointwise_mult(error, error));
        }

        private double mean2(Matrix<double> a)
        {
            double sum2 = 0;

            for (int i = 0; i < a.RowCount; i++)
                for (int j = 0; j < a.ColumnCount; j++)
                    sum2 += a[i, j];

            // An empty matrix gives 0 divided by 0, which is NaN.
            return sum2 / (a.RowCount * a.ColumnCount);
        }

        private Matrix<double> pointwise_mult(Matrix<double> a, Matrix<double> b)
        {
            // The result takes a's shape, so b must have at least as many rows and columns or the
            // indexing throws.
            Matrix<double> c = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(a.RowCount, a.ColumnCount);

            for (int i = 0; i < a.RowCount; i++)
            {
                for (int j = 0; j < a.ColumnCount; j++)
                {
                    c[i, j] = a[i, j] * b[i, j];
                }
            }


            return c;
        }

        private double sum_fn(Matrix<double> mat)
        {
            double res = 0;

            for (int i = 0; i < mat.RowCount; i++)
            {
                for (int j = 0; j < mat.ColumnCount; j++)
                { res += mat[i, j]; }
            }

            return res;
        }

    }
}
